/*
 * Alpha types, codec ids, audio info and event point structs; CodecType jumps to 5 for H264, and
 * EventPoint pairs each IntPtr with a size.
 */
using System;

namespace _1F28E2E62
{
	public enum AlphaType
	{
		CompoOpaq,
		CompoAlphaFull,
		CompoAlpha3Step,
		CompoAlpha32Bit
	}

	public struct AudioInfo
	{
		public uint samplingRate;

		public uint numChannels;

		public uint totalSamples;
	}

	public enum CodecType
	{
		Unknown,
		SofdecPrime,
		H264 = 5
	}

	public struct EventPoint
	{
		public IntPtr cueName;

		public uint cueNameSize;

		public ulong time;

		public ulong tunit;

		public int type;

		public IntPtr paramString;

		public uint paramStringSize;

		public uint cntCallback;
	}
}
