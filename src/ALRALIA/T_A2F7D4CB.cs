/*
 * Declares T_A2F7D4CB, a subclass of T_7203ACD9 that adds no members of its own.
 */
namespace ALRALIA
{
    public class T_A2F7D4CB : T_7203ACD9
    {
    }
}
