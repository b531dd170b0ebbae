/*
 * Wraps one audio Resource as a behavior that a Container can hold.
 */
namespace MACFEntity
{
    public class AudioBehavior:Behavior
    {
        
        /// <summary>
        /// 音频
        /// </summary>
        public Resource Resource { get; set; }
    }
}
