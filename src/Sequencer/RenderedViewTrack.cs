/*
 * Keys properties of a RenderedViewController owner on a sequencer track, and notes after loading
 * whether any keyed property is localPosition or localRotation. For every property other than the
 * crossfade and blend names, lookups go to the owner controller's runtime type. Those two names,
 * or an owner that isn't a RenderedViewController, fall back to the base class.
 */
using UnityEngine;
using System.Reflection;

namespace Sequencer
{
    public class RenderedViewTrack : BRAROTOR.T_7EEB648C
    {
        //Determine if we have any keyframes with any motion data.
        private bool m_hasMotionKeys = false;

        public bool keysMotionData { get { return m_hasMotionKeys; } set { m_hasMotionKeys = value; } }

        public override void PostLoadLate()
        {
            base.PostLoadLate();

            //Check whether any keyed property moves or rotates the object.
            if (keyedProperties != null && keyedProperties.Count > 0)
            {
                for (int i = 0; i < keyedProperties.Count; i++)
                {

                    // The flag is only ever set to true here, and the loop stops at the first
                    // match.
                    if (keyedProperties[i].property == "localPosition" || keyedProperties[i].property == "localRotation")
                    {
                        m_hasMotionKeys = true;
                        break;
                    }
                }
            }
        }

        public override PropertyInfo GetKeyablePropertyInfo(string property)
        {
            if (property != c_crossfadePropertyName && property != c_blendPropertyName)
            {
                RenderedViewController controller = owner as RenderedViewController;
                if (controller != null)
                {
                    //First try the plain property name, then the scrambled one.
                    PropertyInfo propInfo = controller.GetType().GetProperty(property);
                    if (propInfo == null)
                    {
                        // When the plain name has no public property, the name returned by
                        // NameScrambler.ScrambleGenericName is tried instead.
                        propInfo = controller.GetType().GetProperty(NameScrambler.ScrambleGenericName(property));
                    }

                    // Returns null when both lookups fail, without consulting the base class.
                    return propInfo;
                }
            }

            return base.GetKeyablePropertyInfo(property);
        }

        public override System.Type GetTypeToKey(string property)
        {
            if (property != c_crossfadePropertyName && property != c_blendPropertyName)
            {
                RenderedViewController controller = owner as RenderedViewController;
                if (controller != null)
                {
                    return controller.GetType();
                }
            }

            return base.GetTypeToKey(property);
        }
    }
}
