/*
 * Describes one piece of material shown in a container: its kind, the resource it draws from, and
 * its starting location, depth and size. New objects are Normal. LoadFromEProject marks only the
 * scene's background object as Background, and ToEProject finds the scene image by that mark.
 */
using System.Drawing;

namespace MACFEntity
{
    public enum ObjectsType
    {
        Background,   //背景
        Normal,       //普通素材
    }

    public class Objects
    {
        private ObjectsType objectsType = ObjectsType.Normal;
        public ObjectsType ObjectsType
        {
            get { return objectsType; }
            set { objectsType = value; }
        }  
        /// <summary>
        /// 资源
        /// </summary>
        public Resource Resource { get; set; }
        /// <summary>
        /// 初始位置
        /// </summary>
        public Point DefaultLocation { get; set; }
        /// <summary>
        /// 初始高度
        /// </summary>
        public uint DefaultDeep { get; set; }
        /// <summary>
        /// 初始尺寸
        /// </summary>
        public Size DefaultSize { get; set; }

    }
}
