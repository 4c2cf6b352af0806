/*
 * Adds a Unity Light to this timeline object's Instance and copies the stored settings onto it.
 * PostLoadLate and PostCreate each call _1DF89EC9C, add the Light, run the base hook and then
 * apply every property. After that, PropertyChanged pushes one changed value across, matched by
 * its property name.
 */
using UnityEngine;
using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// A light object in the timeline.
	/// </summary>
	public class T_933DDD42 : BRAROTOR.T_4B84CB26
	{
		public Light light;

		LightShadows _shadows;

		public LightType type { get; set; }

		public LightShadows shadows
		{
			get { return _shadows; }
			set { _shadows = value; }
		}

		public float range { get; set; }

		public Color32 color { get; set; }

		public float intensity { get; set; }

		public float angle { get; set; }

		public int cullingMask { get; set; }

		public float shadowStrength { get; set; }

		public float shadowBias { get; set; }

		public override void PropertyChanged(string name)
		{
			base.PropertyChanged(name);
			// Nothing is applied before the Light exists; unmatched names are ignored.
			if (light != null)
			{
				if (name.Equals("color"))
				{
					light.color = ConvertColor(color);
				}
				else if (name.Equals("angle"))
				{
					light.spotAngle = angle;
				}
				else if (name.Equals("shadows"))
				{
					light.shadows = shadows;
				}
				else if (name.Equals("range"))
				{
					light.range = range;
				}
				else if (name.Equals("intensity"))
				{
					light.intensity = intensity;
				}
				else if (name.Equals("cullingMask"))
				{
					light.cullingMask = cullingMask;
				}
				else if (name.Equals("shadowStrength"))
				{
					// Clamped to the range 0 to 1, so 1.4 becomes 1.
					light.shadowStrength = Mathf.Clamp01(shadowStrength);
				}
				else if (name.Equals("shadowBias"))
				{
					light.shadowBias = shadowBias;
				}
				else if (name.Equals("type"))
				{
					light.type = type;
				}
			}
		}
		
		public override void PostLoadLate()
		{
			_1DF89EC9C();
			// The Light is added before the base hook runs, and it is filled only after that hook
			// returns.
			light = Instance.AddComponent<Light>() as Light;
			
			base.PostLoadLate();

			// Assign the actual light properties
			ApplyLightProperties();
		}
		
		public override void PostCreate()
		{
			_1DF89EC9C();
			light = Instance.AddComponent<Light>() as Light;
			
			base.PostCreate();

			// Assign the actual light properties
			ApplyLightProperties();


		}
		
		private void ApplyLightProperties()
		{
			light.color = ConvertColor(color);
			light.type = type;
			// The spot angle is applied here only for spot lights, whereas an "angle" change in
			// PropertyChanged sets it for any type.
			if (type == LightType.Spot)
				light.spotAngle = angle;
			light.intensity = intensity;
			light.range = range;
			light.cullingMask = cullingMask;

			light.shadows = shadows;
			light.shadowStrength = shadowStrength;
			light.shadowBias = shadowBias;
		}
		
		/// <summary>
		/// Converts an 8-bit color to a Unity color
		/// </summary>
		/// <param name="myCo"></param>
		/// <returns></returns>
		static Color ConvertColor(Color32 myCo)
		{
			// Example: (255,128,0,255) becomes about (1, 0.502, 0, 1).
			return new Color((float)myCo.r / 255.0f, (float)myCo.g / 255.0f, (float)myCo.b / 255.0f, (float)myCo.a / 255.0f);
		}
		
	}
}
