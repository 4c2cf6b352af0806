/*
 * Unique-id contract, a wire type enum and a property fixup delegate taking target and value.
 */
namespace GALVALOR
{
	public interface IHasUniqueId
	{
		string UniqueId { get; }
	}

	public enum WireType
	{
		kVarint,
		kVarintZ,
		k64bit,
		kVarLen,
		k32bit,
		kNone = -1
	}

	public delegate void PropertyFixupRoutine(object target, object value);
}
