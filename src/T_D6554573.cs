/// <summary>
/// Data object of PBL class id 110 (STConditionalCommand in the data description), with the members its generated fill routine T_E1035FC4._114ADF4B3 sets.
/// </summary>
public class T_D6554573 : BRAROTOR.EditableDataObject
{
	public T_D6554573 prev { get; set; }
	public T_D6554573 next { get; set; }
	public string objectName { get; set; }
}
