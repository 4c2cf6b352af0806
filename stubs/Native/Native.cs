// Stand-in for the native library "Native.dll" into which the obfuscator moved expressions of the game's
// code. The library does not exist and what it computed is not worked out: each function the scripts call
// returns 0 (false).

namespace Native.dll
{
    public static class dg
    {
        public static int dllf_34_0(params object[] args) => 0;
        public static int dllf_34_1(params object[] args) => 0;
        public static int dllf_56_0(params object[] args) => 0;
        public static int dllf_87_0(params object[] args) => 0;
        public static int dllf_376_0(params object[] args) => 0;
        public static int dllf_534_0(params object[] args) => 0;
        public static int dllf_551_0(params object[] args) => 0;
        public static int dllf_551_1(params object[] args) => 0;
        public static int dllf_551_2(params object[] args) => 0;
        public static int dllf_551_3(params object[] args) => 0;
        public static int dllf_551_4(params object[] args) => 0;
        public static int dllf_551_5(params object[] args) => 0;
        public static int dllf_551_6(params object[] args) => 0;
        public static int dllf_551_7(params object[] args) => 0;
        public static int dllf_551_8(params object[] args) => 0;
        public static int dllf_551_9(params object[] args) => 0;
        public static int dllf_551_10(params object[] args) => 0;
        public static int dllf_551_11(params object[] args) => 0;
        public static int dllf_558_0(params object[] args) => 0;
        public static int dllf_558_1(params object[] args) => 0;
        public static int dllf_558_2(params object[] args) => 0;
        public static int dllf_558_3(params object[] args) => 0;
        public static int dllf_558_4(params object[] args) => 0;
        public static int dllf_559_0(params object[] args) => 0;
    }
}
