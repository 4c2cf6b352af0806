/*
 * Enum naming three animation categories: body, emotion and speech.
 */
namespace ALRALIA
{
	public enum AnimationType
	{
		kBody,
		kEmotion,
		kSpeech
	}
}
