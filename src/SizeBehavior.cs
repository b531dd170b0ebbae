namespace MACFEntity
{
    /// <summary>
    /// Resize action that reaches the given width and height over Duration.
    /// </summary>
    public class SizeBehavior : Behavior
    {
        /// <summary>
        /// 宽度
        /// </summary>
        public uint Width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public uint Height { get; set; }
        /// <summary>
        /// 变换时间
        /// </summary>
        public uint Duration { get; set; }
    }
}
