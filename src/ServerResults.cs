/// <summary>
/// Result codes for server calls: Success is 1 and every error is negative, with related failures
/// sharing a range, such as -500 and -501 for transactions.
/// </summary>
public enum ServerResults
{
	Success = 1,
	Error_Token = -5,
	Error_playerDBConnect = -10,
	Error_staticDBConnect = -11,
	Error_unknownPlayerID = -100,
	Error_notAuthenticated = -101,
	Error_IncorrectVersion = -102,
	Error_NoPlayer = -103,
	Error_UpdateServer = -104,
	Error_AccountAlreadyExists = -105,
	Error_MultipleAccounts = -150,
	Error_DB_Connection = -300,
	Error_CurlExec = -400,
	Error_TransactionClose = -500,
	Error_TransactionOpen = -501,
	Error_Security = -900,
	Error_BadData = -1000
}
