// Stand-in for ItemCollection<TOwner, TItem> of the maker's GlobalPublic library, which no
// registry serves: only what MACFEntity uses.
using System.Collections.ObjectModel;

namespace GlobalPublic
{
    /// <summary>
    /// The list of items that an owner holds, made with its owner; the list work is handed on to
    /// Collection.
    /// </summary>
    public class ItemCollection<TOwner, TItem> : Collection<TItem>
    {
        #region 构造方法
        public ItemCollection( TOwner owner )
        {

        }
        #endregion
    }
}
