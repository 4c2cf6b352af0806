/*
 * Extends BRAROTOR.T_F53DDC15 with a settable list of strings named posters.
 */
using System.Collections.Generic;

namespace ALRALIA
{
	public class T_951AB390 : BRAROTOR.T_F53DDC15
	{
		public List<string> posters { get; set; }
	}
}
