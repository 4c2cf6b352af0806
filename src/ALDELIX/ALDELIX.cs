/*
 * Enums for motion value modes, phoneme kinds and speech sound classes.
 */
namespace ALDELIX
{
	public enum MotionAnimationValueMode
	{
		kRelative,
		kAbsolute
	}

	public enum PhonemeType
	{
		kSilence,
		kUnvoiced,
		kVoiced,
		kDipthong
	}

	public enum SpeechSoundType
	{
		kConsonant,
		kSpecialConsonant,
		kVowel
	}
}
