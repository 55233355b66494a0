using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;

namespace LanvoRix;
public static partial class UtilExtensions
{

    /// <summary>
    /// 컬렉션 A에 컬렉션 B의 데이터 삽입
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="collection"></param>
    public static void AddRange<T>(this ICollection<T> self, IEnumerable<T> collection)
    {
        // Items are added one at a time in enumeration order. There are no null checks.
        foreach (T item in collection)
        {
            self.Add(item);
        }
    }

    /// <summary>
    /// List&lt;T&gt;에 oldItem을 newItem으로 교체
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="oldItem"></param>
    /// <param name="newItem"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="InvalidOperationException"></exception>
    public static IList<T> ReplaceInList<T>(this IList<T> self, T oldItem, T newItem) where T : class
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        // With the class constraint, == here is reference equality, even for types that overload
        // it. Only the first occurrence is replaced, and a missing oldItem throws.
        if (oldItem == newItem)
            return self;

        int index = self.FirstIndexOf(item => item == oldItem);

        if (index == -1)
            throw new InvalidOperationException($"Invalid old item: {oldItem}");

        // The slot is assigned twice, first null and then newItem, so a list that reacts to each
        // assignment sees two changes.
        self[index] = null;
        self[index] = newItem;

        return self;
    }

    /// <summary>
    /// IEnumerable&lt;T&gt;에 oldItem을 newItem으로 교체된 신규 IEnumerable 리턴
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="oldItem"></param>
    /// <param name="newItem"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="InvalidOperationException"></exception>
    public static IEnumerable<T> Replace<T>(this IEnumerable<T> self, T oldItem, T newItem) where T : class
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        if (oldItem == newItem)
            return self;

        // self is enumerated twice, once for the search and once for ToList. A new list is
        // returned and self is never modified, except that identical items return self itself.
        int index = self.FirstIndexOf(item => item == oldItem);

        if (index == -1)
            throw new InvalidOperationException($"Invalid old item: {oldItem}");

        var result = self.ToList();

        result[index] = newItem;

        return result;
    }

    /// <summary>
    /// List&lt;T&gt;에 oldItem이 있으면 newItem으로 replacement
    /// 없으면 newItem을 신규로 insertion
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="oldItem"></param>
    /// <param name="newItem"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public static IList<T> ReplaceOrAddInList<T>(this IList<T> self, T oldItem, T newItem) where T : class
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        if (oldItem == newItem)
            return self;

        int index = self.FirstIndexOf(item => item == oldItem);

        // When oldItem is not found, newItem is appended at the end. This includes a null oldItem
        // when the list holds no null.
        if (index == -1)
            self.Add(newItem);
        else
            self[index] = newItem;

        return self;
    }

}
