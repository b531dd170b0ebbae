/*
 * Describes the movement of a container's objects as a list of move points, each with X, Y, Z and
 * a move time, plus a move type of Line or Curve. The constructor creates the point list with this
 * behavior as its owner, so it is never null. LoadFromEProject adds exactly one point to each
 * behavior it builds and leaves MoveType at Line.
 */
using GlobalPublic;

namespace MACFEntity
{
    public class LocationBehavior:Behavior
    {
        public enum EnumMoveType
        {
            Line,  //直线
            Curve,  //曲线
        }

        private EnumMoveType moveType = EnumMoveType.Line;
        /// <summary>
        /// 移动类型
        /// </summary>
        public EnumMoveType MoveType
        {
            get { return moveType; }
            set { moveType = value; }
        }


        /// <summary>
        /// 关键帧
        /// </summary>
        public class MovePointCollection : ItemCollection<LocationBehavior, MovePoint>
        {
            #region 构造方法
            public MovePointCollection(LocationBehavior owner)
                : base(owner)
            {

            }
            #endregion
        }

        public class MovePoint
        {
            /// <summary>
            /// X轴值
            /// </summary>
            public int X { get; set; }
            /// <summary>
            /// Y轴值
            /// </summary>
            public int Y { get; set; }

            public int Z { get; set; }

            /// <summary>
            /// LoadFromEProject fills this from the key frame's Duration, or for a tween frame from
            /// the time since the start tween frame.
            /// </summary>
            public uint MoveTime { get; set; }
        }

        private MovePointCollection movePoints;
        /// <summary>
        /// 移动点集
        /// </summary>
        public MovePointCollection MovePoints { get { return movePoints; } }

        public LocationBehavior()
        {
            movePoints = new MovePointCollection( this );
        }
    }
}
