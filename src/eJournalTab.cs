/// <summary>
/// Journal tabs valued 0 to 4 in declaration order, starting at kDiary.
/// </summary>
public enum eJournalTab
{
	kDiary,
	kPeople,
	kGraffiti,
	kLocations,
	kSMS
}
