/// <summary>
/// Routes a typed value, named by a numeric class id and property id, to one field of an effect
/// object. Each public method handles one value type: it matches the class id, casts the untyped
/// target with `as`, and passes it to a private per-class helper. That helper matches the property
/// id and assigns a single field. Any id pair not matched logs the same warning and leaves the
/// target unchanged. No state is kept between calls.
/// </summary>
public class RendererAttributeSetter {
	public RendererAttributeSetter() {
	}
	/// <summary>
	/// Float writes cover four classes. For example, classId 2394582707 with propertyId 278452058
	/// casts to FireEffect and sets fireStrength, while classId 1526706987 falls to the warning
	/// here because that class is handled only for bools.
	/// </summary>
	public static void SetAttributeFloat(object target, uint classId, uint propertyId, float value) {
		switch (classId) {
		case 176779174:
			SetSoftParticleFloat(target as SoftParticleEffect, propertyId, value);
			break;
		case 1340268848:
			SetKeyedHeightFloat(target as KeyedHeightEffect, propertyId, value);
			break;
		case 1875026516:
			SetWetFloat(target as WetEffect, propertyId, value);
			break;
		case 2394582707:
			SetFireFloat(target as FireEffect, propertyId, value);
			break;
		default:
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
			break;
		}
	}
	/// <summary>
	/// No class id is handled for Vector2, Vector3 or Vector4, so these three methods only log the
	/// warning and ignore target and value.
	/// </summary>
	public static void SetAttributeVector2(object target, uint classId, uint propertyId, UnityEngine.Vector2 value) {
		CoreUtils.Logger.WarningMsg("Unknown Class or Property");
	}
	public static void SetAttributeVector3(object target, uint classId, uint propertyId, UnityEngine.Vector3 value) {
		CoreUtils.Logger.WarningMsg("Unknown Class or Property");
	}
	public static void SetAttributeVector4(object target, uint classId, uint propertyId, UnityEngine.Vector4 value) {
		CoreUtils.Logger.WarningMsg("Unknown Class or Property");
	}
	/// <summary>
	/// Only the soft-particle class accepts a Color32, which is stored in its color field.
	/// </summary>
	public static void SetAttributeColor32(object target, uint classId, uint propertyId, UnityEngine.Color32 value) {
		if (classId == 176779174) {
			SetSoftParticleColor32(target as SoftParticleEffect, propertyId, value);
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	public static void SetAttributeInt(object target, uint classId, uint propertyId, int value) {
		if (classId == 1340268848) {
			SetKeyedHeightInt(target as KeyedHeightEffect, propertyId, value);
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	/// <summary>
	/// Bool writes reach only ActivatableEffect, through its Activated member.
	/// </summary>
	public static void SetAttributeBool(object target, uint classId, uint propertyId, bool value) {
		if (classId == 1526706987) {
			SetActivatableBool(target as ActivatableEffect, propertyId, value);
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	/// <summary>
	/// Each helper checks exactly one property id. A target of another type arrives as null from
	/// the `as` cast, so the assignment throws NullReferenceException instead of logging.
	/// </summary>
	private static void SetWetFloat(WetEffect target, uint propertyId, float value) {
		if (propertyId == 3840109956) {
			target.wetStrength = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	private static void SetKeyedHeightFloat(KeyedHeightEffect target, uint propertyId, float value) {
		if (propertyId == 616107608) {
			target.maxHeight = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	private static void SetSoftParticleFloat(SoftParticleEffect target, uint propertyId, float value) {
		if (propertyId == 1449071754) {
			target.softParticleFactor = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	private static void SetFireFloat(FireEffect target, uint propertyId, float value) {
		if (propertyId == 278452058) {
			target.fireStrength = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	private static void SetSoftParticleColor32(SoftParticleEffect target, uint propertyId, UnityEngine.Color32 value) {
		if (propertyId == 2954315994) {
			target.color = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	/// <summary>
	/// keyedState takes the int as given, with no range check here.
	/// </summary>
	private static void SetKeyedHeightInt(KeyedHeightEffect target, uint propertyId, int value) {
		if (propertyId == 3006799064) {
			target.keyedState = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
	private static void SetActivatableBool(ActivatableEffect target, uint propertyId, bool value) {
		if (propertyId == 2855582558) {
			target.Activated = value;
		} else {
			CoreUtils.Logger.WarningMsg("Unknown Class or Property");
		}
	}
}
