namespace MACFEntity
{
    /// <summary>
    /// Fade action that reaches Alpha over Duration, either across the whole object or as a
    /// gradient between the start and end coordinates.
    /// </summary>
    public class OpacityBehavior : Behavior
    {
        public enum EnumOpacityType
        {
            /// <summary>
            /// All is the default; the start and end coordinates only matter for a gradual fade.
            /// </summary>
            All,   //整体渐变
            Gradual,  //部分渐变
        }
        /// <summary>
        /// 透明类型
        /// </summary>
        private EnumOpacityType opacityType = EnumOpacityType.All;
        /// <summary>
        /// 最终Alpha值，0%-100%
        /// </summary>
        public uint Alpha { get; set; }
        /// <summary>
        /// 透明度类型
        /// </summary>
        public EnumOpacityType OpacityType
        {
            get { return opacityType; }
            set { opacityType = value; }
        }

        /// <summary>
        /// 起始端X轴
        /// </summary>
        public int XStart { get; set; }
        /// <summary>
        /// 起始端Y轴
        /// </summary>
        public int YStart { get; set; }
        /// <summary>
        /// 终端X轴
        /// </summary>
        public int XEnd { get; set; }
        /// <summary>
        /// 终端Y轴
        /// </summary>
        public int YEnd { get; set; }
        /// <summary>
        /// 动画时间
        /// </summary>
        public uint Duration { get; set; }
    }
}
