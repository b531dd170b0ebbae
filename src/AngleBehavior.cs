/*
 * Carries a rotation as plain data with no logic of its own: a direction, a reference kind, an
 * unsigned angle, a start point X1/Y1, an end point X2/Y2 and a duration.
 */
namespace MACFEntity
{
    public class AngleBehavior:Behavior
    {
        public enum EnumRotateType
        {
            Clockwise,  //顺时针
            Anticlockwise,  //逆时针
        }
        public enum EnumReferenceType
        {
            Point,  //关于点
            Line,   //关于直线
        }

        /// <summary>
        /// Defaults to Clockwise. Angle is unsigned, so this field alone sets which way the
        /// rotation turns.
        /// </summary>
        private EnumRotateType rotateType = EnumRotateType.Clockwise;
        public EnumRotateType RotateType
        {
            get { return rotateType; }
            set { rotateType = value; }
        }

        /// <summary>
        /// Defaults to Point, so a new behavior rotates about a point unless this is set.
        /// </summary>
        private EnumReferenceType referenceType = EnumReferenceType.Point;
        /// <summary>
        /// 参照物
        /// </summary>
        public EnumReferenceType ReferenceType
        {
            get { return referenceType; }
            set { referenceType = value; }
        }

        /// <summary>
        /// 旋转角度
        /// </summary>
        public uint Angle { get; set; }
        /// <summary>
        /// 起始端X轴
        /// </summary>
        public int X1 { get; set; }
        /// <summary>
        /// 起始端Y轴
        /// </summary>
        public int Y1 { get; set; }
        /// <summary>
        /// 终端X轴
        /// </summary>
        public int X2 { get; set; }
        /// <summary>
        /// 终端Y轴
        /// </summary>
        public int Y2 { get; set; }
        /// <summary>
        /// 动画时间
        /// </summary>
        public uint Duration { get; set; }

    }
}
