/*
 * Record on the ALRALIA.T_5F9933AE base that holds a fallback condition, a fallback variable name
 * and a major-choice flag.
 */
namespace _1C948E24B
{
	public class T_AFB8A2FB : ALRALIA.T_5F9933AE
	{
		public T_D6554573 fallbackCondition
		{
			get;
			set;
		}
		public string fallbackVariable
		{
			get;
			set;
		}
		public bool isMajorChoice
		{
			get;
			set;
		}
		public T_AFB8A2FB()
		{
		}
	}
}
