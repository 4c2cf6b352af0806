/*
 * Enums for bloom blend mode, HDR mode, lens flare style and tweak mode.
 */
namespace UnityStandardAssets._1CC59503E
{
	public enum BloomScreenBlendMode
	{
		Screen,
		Add
	}

	public enum HDRBloomMode
	{
		Auto,
		On,
		Off
	}

	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined
	}

	public enum TweakMode34
	{
		Basic,
		Complex
	}
}
