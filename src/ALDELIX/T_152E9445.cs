/*
 * Extends BRAROTOR.T_7EEB648C with one settable motion type, absolute or relative, which starts as
 * kAbsolute because the enum field defaults to zero.
 */
namespace ALDELIX
{
    public class T_152E9445 : BRAROTOR.T_7EEB648C
    {
        public enum MotionType
        {
            kAbsolute = 0x0,
            kRelative = 0x1
        }

        private MotionType m_motionType;

        public T_152E9445()
        {
        }

        public MotionType motionType
        {
            get { return this.m_motionType; }
            set { this.m_motionType = value; }
        }
    }
}
