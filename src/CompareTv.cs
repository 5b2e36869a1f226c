using System.Collections.Generic;

namespace BelviTro
{
    /// <summary>
    /// Two items are the same channel when their Url is, as in every merge of lists.
    /// </summary>
    public class CompareTv : IEqualityComparer<TvItem>
    {
        public bool Equals(TvItem x, TvItem y)
        {
            return x.Url == y.Url;
        }

        public int GetHashCode(TvItem obj)
        {
            return obj.Url == null ? 0 : obj.Url.GetHashCode();
        }
    }
}
