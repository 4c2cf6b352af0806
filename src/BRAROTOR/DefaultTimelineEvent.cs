/*
 * Concrete timeline event adding no behavior beyond inherited TimelineEvent defaults.
 */
namespace BRAROTOR {
    public class DefaultTimelineEvent : TimelineEvent {
        public DefaultTimelineEvent () {
        }
    }
}
