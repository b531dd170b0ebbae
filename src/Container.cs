/*
 * Groups objects with the behaviors that act on them, plus a start time and a loop count, as one
 * timed unit of a scene. The constructor creates both collections with this container as their
 * owner. The properties expose them without setters, so they are never null and callers cannot
 * replace them, only change their contents.
 */
using GlobalPublic;

namespace MACFEntity
{
    public class Container
    {
        /// <summary>
        /// 素材集
        /// </summary>
        public class ObjectsCollection : ItemCollection<Container, Objects>
        {
            #region 构造方法
            public ObjectsCollection( Container owner )
                : base( owner )
            {

            }
            #endregion
        }
        /// <summary>
        /// 行为集
        /// </summary>
        public class BehaviorCollection : ItemCollection<Container, Behavior>
        {
            #region 构造方法
            public BehaviorCollection( Container owner )
                : base( owner )
            {

            }
            #endregion
        }
        /// <summary>
        /// 播放起始时间
        /// </summary>
        public uint StartTime { get; set; }

        /// <summary>
        /// Starts at 1, so a new container plays once unless set; LoadFromEProject sets only
        /// StartTime and leaves this at 1.
        /// </summary>
        private uint loopCount = 1;
        /// <summary>
        /// 循环次数
        /// </summary>
        public uint LoopCount
        {
            get { return loopCount; }
            set { loopCount = value; }
        }
        private ObjectsCollection objects;
        /// <summary>
        /// 素材
        /// </summary>
        public ObjectsCollection Objects { get { return objects; } }

        private BehaviorCollection behaviors;
        /// <summary>
        /// 动作
        /// </summary>
        public BehaviorCollection Behaviors { get { return behaviors; } }

        /// <summary>
        /// A free slot for caller data that the container itself never reads.
        /// </summary>
        public object Tag { get; set; }


        public Container()
        {
            objects = new ObjectsCollection( this );
            behaviors = new BehaviorCollection( this );
        }
        
    }
}
