/*
 * Adds a single float, BacktalkValue, to T_C03E2C0. The value starts at 0 and has no enforced
 * range.
 */
using GALROLIA3;
using BRAROTOR;

namespace _1C948E24B
{
    public class BacktalkResult : T_C03E2C0
    {
        //////////////////////////////////////////////////////////////////////////
		/////	Constructor

        public BacktalkResult() : base()
        {
        }

        //////////////////////////////////////////////////////////////////////////
		/////	Properties

        public float BacktalkValue { get; set; }
    }
}
