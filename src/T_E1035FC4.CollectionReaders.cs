/*
 * Static helpers that turn a length-prefixed section of the reader stream into typed lists, arrays
 * and dictionaries. Each helper first calls ReadSize, then reads a varint element count, then
 * loops that many times, reading each element with a primitive reader call (ReadString, ReadFloat,
 * ReadUInt, ReadInt32) or with the shared ReadObject entry point. List and dictionary sections
 * carry one varint before the elements, while array sections carry two, and only the second is
 * used as the count. The timeline-event dictionary also resolves its keys through
 * BRAROTOR.DataObjectRegistry and queues a pending fixup for any key it cannot find yet.
 */
using System.Collections.Generic;
using GALVALOR;
using UnityEngine;

public partial class T_E1035FC4
	{
		/// <summary>
		/// Reads a list whose elements are full objects. For a count of 3, ReadObject is called
		/// three times and the result holds three entries. A count of 0, or a negative value after
		/// the cast, skips the loop and returns an empty list.
		/// </summary>
		private static List<BRAROTOR._165972D5F.T_7808CA07> _1F21DAB6B(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			// Despite its name, this value only bounds the loop; the list is created without a
			// preset capacity and grows as items are added.
			int capacity = (int)pr.ReadVarInt();
			List<BRAROTOR._165972D5F.T_7808CA07> list = new List<BRAROTOR._165972D5F.T_7808CA07>();
			for (int i = 0; i < capacity; i++)
			{
				// The "as" cast turns a decoded object of any other type into null, and that null
				// is still added, so the list length always equals the count read from the stream.
				BRAROTOR._165972D5F.T_7808CA07 item = ReadObject(pr, false, null) as BRAROTOR._165972D5F.T_7808CA07;
				list.Add(item);
			}
			return list;
		}

		private static List<BRAROTOR._157877B0D.KeyableProperty> _12945AA16(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<BRAROTOR._157877B0D.KeyableProperty> list = new List<BRAROTOR._157877B0D.KeyableProperty>();
			for (int i = 0; i < capacity; i++)
			{
				BRAROTOR._157877B0D.KeyableProperty item = ReadObject(pr, false, null) as BRAROTOR._157877B0D.KeyableProperty;
				list.Add(item);
			}
			return list;
		}

		private static List<ALRALIA.T_2EC06D7A> _135431B04(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<ALRALIA.T_2EC06D7A> list = new List<ALRALIA.T_2EC06D7A>();
			for (int i = 0; i < capacity; i++)
			{
				ALRALIA.T_2EC06D7A item = ReadObject(pr, false, null) as ALRALIA.T_2EC06D7A;
				list.Add(item);
			}
			return list;
		}

		private static List<ALDELIX.T_E6DC38C8> _146A684FC(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<ALDELIX.T_E6DC38C8> list = new List<ALDELIX.T_E6DC38C8>();
			for (int i = 0; i < capacity; i++)
			{
				ALDELIX.T_E6DC38C8 item = ReadObject(pr, false, null) as ALDELIX.T_E6DC38C8;
				list.Add(item);
			}
			return list;
		}

		private static List<ALDELIX.T_7F406960> _1E67A9894(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<ALDELIX.T_7F406960> list = new List<ALDELIX.T_7F406960>();
			for (int i = 0; i < capacity; i++)
			{
				ALDELIX.T_7F406960 item = ReadObject(pr, false, null) as ALDELIX.T_7F406960;
				list.Add(item);
			}
			return list;
		}

		private static List<GameStateVariableModel> _19201CA9C(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<GameStateVariableModel> list = new List<GameStateVariableModel>();
			for (int i = 0; i < capacity; i++)
			{
				GameStateVariableModel item = ReadObject(pr, false, null) as GameStateVariableModel;
				list.Add(item);
			}
			return list;
		}

		private static List<GameStateItemModel> _164A395A3(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<GameStateItemModel> list = new List<GameStateItemModel>();
			for (int i = 0; i < capacity; i++)
			{
				GameStateItemModel item = ReadObject(pr, false, null) as GameStateItemModel;
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// String elements are read inline with ReadString rather than through ReadObject, so no
		/// cast is involved.
		/// </summary>
		private static List<string> _12D398CF5(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<string> list = new List<string>();
			for (int i = 0; i < capacity; i++)
			{
				string item = pr.ReadString();
				list.Add(item);
			}
			return list;
		}

		private static List<CheckpointModel> _13BCA1DBD(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<CheckpointModel> list = new List<CheckpointModel>();
			for (int i = 0; i < capacity; i++)
			{
				CheckpointModel item = ReadObject(pr, false, null) as CheckpointModel;
				list.Add(item);
			}
			return list;
		}

		private static List<EpisodePlaythroughModel> _1889A9437(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<EpisodePlaythroughModel> list = new List<EpisodePlaythroughModel>();
			for (int i = 0; i < capacity; i++)
			{
				EpisodePlaythroughModel item = ReadObject(pr, false, null) as EpisodePlaythroughModel;
				list.Add(item);
			}
			return list;
		}

		private static List<T_69248C3C> _1489B179B(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<T_69248C3C> list = new List<T_69248C3C>();
			for (int i = 0; i < capacity; i++)
			{
				T_69248C3C item = ReadObject(pr, false, null) as T_69248C3C;
				list.Add(item);
			}
			return list;
		}

		private static List<T_20DE3741> _1AB4A9826(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<T_20DE3741> list = new List<T_20DE3741>();
			for (int i = 0; i < capacity; i++)
			{
				T_20DE3741 item = ReadObject(pr, false, null) as T_20DE3741;
				list.Add(item);
			}
			return list;
		}

		private static List<T_EE20AC91> _167402AA4(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<T_EE20AC91> list = new List<T_EE20AC91>();
			for (int i = 0; i < capacity; i++)
			{
				T_EE20AC91 item = ReadObject(pr, false, null) as T_EE20AC91;
				list.Add(item);
			}
			return list;
		}

		private static List<T_1AC3CF39> _15F278436(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<T_1AC3CF39> list = new List<T_1AC3CF39>();
			for (int i = 0; i < capacity; i++)
			{
				T_1AC3CF39 item = ReadObject(pr, false, null) as T_1AC3CF39;
				list.Add(item);
			}
			return list;
		}

		private static List<T_81306F0B> _14C12CA8C(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<T_81306F0B> list = new List<T_81306F0B>();
			for (int i = 0; i < capacity; i++)
			{
				T_81306F0B item = ReadObject(pr, false, null) as T_81306F0B;
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Floats are read directly from the stream, one ReadFloat per element.
		/// </summary>
		private static List<float> _136664792(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			List<float> list = new List<float>();
			for (int i = 0; i < capacity; i++)
			{
				float item = pr.ReadFloat();
				list.Add(item);
			}
			return list;
		}

		private static List<EpisodePlaythroughModel.eEpisodePlayState> _12FCDBBDF(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int num2 = (int)pr.ReadVarInt();
			// Every element is read as an unsigned varint, so the stream stores these enum values
			// as plain numbers.
			WireType pSourceWire = WireType.kVarint;
			List<EpisodePlaythroughModel.eEpisodePlayState> list = new List<EpisodePlaythroughModel.eEpisodePlayState>();
			for (int i = 0; i < num2; i++)
			{
				// Casting an integer to an enum does not check the value, so numbers with no named
				// member still end up in the list unchanged.
				EpisodePlaythroughModel.eEpisodePlayState item = (EpisodePlaythroughModel.eEpisodePlayState)pr.ReadUInt(pSourceWire);
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Array sections have one more varint before the element count; only the second varint
		/// (num3) decides how many elements are read, and the list is copied to an array at the
		/// end.
		/// </summary>
		private static Vector4[] _1C95D488E(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int num2 = (int)pr.ReadVarInt();
			int num3 = (int)pr.ReadVarInt();
			List<Vector4> array = new List<Vector4>();
			for (int i = 0; i < num3; i++)
			{
				// Unlike the list readers, this is a direct cast, so a null or non-Vector4 result
				// from ReadObject raises an exception instead of adding a default entry.
				array.Add((Vector4)ReadObject(pr, false, null));
			}
			return array.ToArray();
		}

		private static float[] _1AEC4E9DF(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int num2 = (int)pr.ReadVarInt();
			int num3 = (int)pr.ReadVarInt();
			List<float> array = new List<float>();
			for (int i = 0; i < num3; i++)
			{
				array.Add(pr.ReadFloat());
			}
			return array.ToArray();
		}

		/// <summary>
		/// Same layout as the other array readers; mismatched objects become null slots through the
		/// "as" cast.
		/// </summary>
		private static ALRALIA.T_A1DC6F28[] _194508723(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int num2 = (int)pr.ReadVarInt();
			int num3 = (int)pr.ReadVarInt();
			List<ALRALIA.T_A1DC6F28> array = new List<ALRALIA.T_A1DC6F28>();
			for (int i = 0; i < num3; i++)
			{
				array.Add(ReadObject(pr, false, null) as ALRALIA.T_A1DC6F28);
			}
			return array.ToArray();
		}

		private static ALRALIA.T_29D6BE04[] _18E1F13DD(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int num2 = (int)pr.ReadVarInt();
			int num3 = (int)pr.ReadVarInt();
			List<ALRALIA.T_29D6BE04> array = new List<ALRALIA.T_29D6BE04>();
			for (int i = 0; i < num3; i++)
			{
				array.Add(ReadObject(pr, false, null) as ALRALIA.T_29D6BE04);
			}
			return array.ToArray();
		}

		private static int[] _1B670F4A9(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int num2 = (int)pr.ReadVarInt();
			// The elements use the kVarintZ wire type, unlike the kVarint used for the enum list,
			// so each value is decoded with ReadInt32 under that encoding.
			WireType pSourceWire = WireType.kVarintZ;
			int num3 = (int)pr.ReadVarInt();
			List<int> array = new List<int>();
			for (int i = 0; i < num3; i++)
			{
				array.Add(pr.ReadInt32(pSourceWire));
			}
			return array.ToArray();
		}

		/// <summary>
		/// Each entry is a string key followed by a PropertyBinding object, read in that order.
		/// </summary>
		private static Dictionary<string, CurveSystem.PropertyBinding> _1BEBB4CB7(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			Dictionary<string, CurveSystem.PropertyBinding> dictionary = new Dictionary<string, CurveSystem.PropertyBinding>();
			for (int i = 0; i < capacity; i++)
			{
				string key = pr.ReadString();
				CurveSystem.PropertyBinding value = ReadObject(pr, false, null) as CurveSystem.PropertyBinding;
				// Dictionary.Add throws on a repeated key, so a section that contains the same key
				// twice stops the read at the second one.
				dictionary.Add(key, value);
			}
			return dictionary;
		}

		/// <summary>
		/// Keys are stored in the stream as object id strings and are looked up in the registry.
		/// Each entry's value is an event list read by ReadAnimationKeyList.
		/// </summary>
		private static Dictionary<BRAROTOR.T_4B84CB26, List<BRAROTOR.TimelineEvent>> _1D852B5D4(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			Dictionary<BRAROTOR.T_4B84CB26, List<BRAROTOR.TimelineEvent>> dictionary = new Dictionary<BRAROTOR.T_4B84CB26, List<BRAROTOR.TimelineEvent>>();
			for (int i = 0; i < capacity; i++)
			{
				string text = pr.ReadString();
				// The event list is read before the key lookup so that the stream moves past this
				// entry whether or not the key is found.
				List<BRAROTOR.TimelineEvent> pLinkedObject = ReadAnimationKeyList(pr);
				BRAROTOR.T_4B84CB26 t_4B84CB26 = BRAROTOR.DataObjectRegistry.GetRegisteredObject(text) as BRAROTOR.T_4B84CB26;
				// A missing id, or a registered object of another type, gives null and goes to the
				// fixup branch.
				if (t_4B84CB26 != null)
				{
					dictionary.Add(t_4B84CB26, pLinkedObject);
				}
				else
				{
					// The entry is not added here. Instead a fixup record holding the id, this
					// dictionary and the event list is passed to AddPendingFixup. Both rank
					// indices are -1 because the target is a dictionary, not an indexed slot.
					T_475238DB fixup = new T_475238DB();
					// A null id is stored as an empty string, so the fixup record never carries a
					// null id.
					fixup.m_objectId = text ?? string.Empty;
					fixup.m_objTofixup = dictionary;
					fixup.m_linkedObject = pLinkedObject;
					fixup.m_rank1Index = -1;
					fixup.m_rank2Index = -1;
					BRAROTOR.DataObjectRegistry.AddPendingFixup(fixup);
				}
			}
			// The returned dictionary may have fewer entries than the count read, with one fewer
			// for each key that was queued as a fixup.
			return dictionary;
		}

		/// <summary>
		/// Entries alternate a string key and a float value. Duplicate keys throw through Add.
		/// </summary>
		private static Dictionary<string, float> _1C4492FC6(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			Dictionary<string, float> dictionary = new Dictionary<string, float>();
			for (int i = 0; i < capacity; i++)
			{
				string key = pr.ReadString();
				float value = pr.ReadFloat();
				dictionary.Add(key, value);
			}
			return dictionary;
		}

		/// <summary>
		/// Both the key and the value are read with ReadString, key first. For a count of 2 this
		/// makes four ReadString calls in total.
		/// </summary>
		private static Dictionary<string, string> _13A8BA4F1(T_D5BEB1FC pr)
		{
			int num = pr.ReadSize();
			int capacity = (int)pr.ReadVarInt();
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			for (int i = 0; i < capacity; i++)
			{
				string key = pr.ReadString();
				string value = pr.ReadString();
				dictionary.Add(key, value);
			}
			return dictionary;
		}
}
