/*
 * Acts as the abstract base for every behavior a Container holds, and declares no members of its
 * own.
 */
namespace MACFEntity
{
    public abstract class Behavior
    {
        #region 属性

        #endregion

        #region 构造方法
        protected Behavior()
        {

        }
        #endregion

        #region 方法
        #endregion

        #region 公共方法
        #endregion // 公共方法
    }
}
