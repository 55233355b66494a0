using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;

namespace LanvoRix;
public static partial class UtilExtensions
{

    /// <summary>
    /// IEnumarable 데이터가 NULL이거나, 한 건도 없는 경우 TRUE, 그 이외 모든 경우 FALSE를 리턴
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsNullOrEmpty<T>(this IEnumerable<T> self)
    {
        // Any() starts an enumeration, so a lazy source is evaluated here and again by any later
        // use.
        if (self == null)
            return true;
        else
            return !self.Any();

    }

    /// <summary>
    /// IEnumerable 데이터가 존재하는 경우 해당 IEnumerable 데이터를 그대로 리턴하고 NULL이거나 데이터가 한 건도 없는 경우 NULL을 리턴
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source"></param>
    /// <returns></returns>
    public static IEnumerable<T>? NullIfEmpty<T>(this IEnumerable<T>? source)
    {
        // The same instance is returned, not a copy. A lazy source is therefore enumerated once
        // here and again by the caller.
        if (source == null || !source.Any())
            return null;

        return source;
    }

    /// <summary>
    /// 두 개의 IEnumerable&lt;T&gt; 데이터가 똑같은지 판단
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="other"></param>
    /// <returns></returns>
    public static bool IsEnumerableEqual<T>(this IEnumerable<T> self, IEnumerable<T> other)
    {
        // Reference equality returns true when both are null or are the same instance. Otherwise
        // order matters and elements are compared with the default equality comparer.
        if (self == other)
            return true;

        if (self == null || other == null)
            return false;

        return self.SequenceEqual(other);
    }

    /// <summary>
    /// IEnumerable&lt;T&gt;의 모든 개체를 순회하며 특정 Action을 수행한다. 인자는 T 타입의 단일 개체이며, 리턴 타입은 VOID이다.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="action"></param>
    public static void ForEach<T>(this IEnumerable<T> self, Action<T> action)
    {
        // There is no null check. A null self or action throws on first use.
        foreach (T item in self)
        {
            action(item);
        }
    }

    /// <summary>
    /// 컬렉션 개수를 반환
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static int Count(this System.Collections.IEnumerable self)
    {
        // This always walks the whole sequence, even when the collection already knows its count.
        int i = 0;
        foreach (var item in self)
        {
            i++;
        }

        return i;
    }

    /// <summary>
    /// 컬렉션 중 predicate를 만족하는 첫번째 아이템의 인덱스를 반환
    /// </summary>
    /// <param name="self"></param>
    /// <param name="predicate"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public static int FirstIndexOf<T>(this IEnumerable<T> self, Predicate<T> predicate)
    {
        if (self == null) throw new ArgumentNullException(nameof(self));
        if (predicate == null) throw new ArgumentNullException(nameof(predicate));

        // The index is the zero-based position in enumeration order. An empty sequence or no match
        // returns -1.
        int index = 0;
        foreach (T item in self)
        {
            if (predicate(item))
            {
                return index;
            }
            index++;
        }

        return -1;
    }

    /// <summary>
    /// 컬렉션 중 predicate를 만족하는 마지막 아이템의 인덱스를 반환
    /// </summary>
    /// <param name="self"></param>
    /// <param name="predicate"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public static int LastIndexOf<T>(this IEnumerable<T> self, Predicate<T> predicate)
    {
        if (self == null) throw new ArgumentNullException(nameof(self));
        if (predicate == null) throw new ArgumentNullException(nameof(predicate));

        // The index starts at the count and is decreased before each test, so the last element is
        // count-1. For example, with 5 items where only position 3 matches, 3 is returned. The
        // source is enumerated twice, and Reverse buffers all of it.
        int index = self.Count();
        foreach (T item in self.Reverse())
        {
            index--;
            if (predicate(item))
            {
                return index;
            }
        }

        return -1;
    }

    /// <summary>
    /// 특정 요소를 포함하고 있는 지 판단
    /// 다중 속성 중 하나라도 가지고 있으면 true
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="items"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public static bool ContainsAny<T>(this IEnumerable<T> self, IEnumerable<T> items)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        if (items == null)
            return false;

        // True as soon as one element of self is found in items. An empty items gives false. Each
        // lookup scans items unless items is a set.
        foreach (T value in self)
        {
            if (items.Contains(value))
                return true;
        }

        return false;
    }

    /// <summary>
    /// 특정 요소를 모두 포함하고 있는 지 판단
    /// 다중 속성을 모두 가지고 있으면 true
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <param name="items"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public static bool ContainsAll<T>(this IEnumerable<T> self, IEnumerable<T> items)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        // A null items gives false, but an empty items gives true because the loop never runs.
        if (items == null)
            return false;

        foreach (T value in items)
        {
            if (!self.Contains(value))
                return false;
        }

        return true;
    }

    /// <summary>
    /// IEnumerable의 항목별로 TResult로 변환하는 Lambda식을 Input으로 받고 List&lt;TResult&gt; 리턴
    /// IEnumerable이 NULL이거나 EMPTY인 경우 EMPTY 리턴
    /// </summary>
    /// <typeparam name="TSource"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="self"></param>
    /// <param name="selector"></param>
    /// <returns></returns>
    public static IEnumerable<TResult> Instantiate<TSource, TResult>(this IEnumerable<TSource> self, Func<TSource, TResult> selector)
    {
        if (selector is null)
            throw new ArgumentNullException(nameof(selector));

        // A null or empty self gives an empty result instead of throwing. Otherwise ToList runs
        // the selector for every item immediately, not lazily.
        if (self is null || !self.Any())
            return Enumerable.Empty<TResult>();

        return self.Select(selector).ToList();
    }

    /// <summary>
    /// ListOf~ 형식의 컬렉션들로 문자열을 구성하기 위해 만든 로직
    /// </summary>
    /// <param name="self"></param>
    /// <param name="printAll"></param>
    /// <param name="separator"></param>
    /// <param name="displayItemCount"></param>
    /// <param name="unit"></param>
    /// <returns></returns>
    public static string AggregatedPrint<T>(this IEnumerable<T> self, bool printAll = true, string separator = ",", int displayItemCount = 1, string unit = "항목")
    {
        if (self == null)
            throw new ArgumentNullException(nameof(self));

        int count = self.Count();

        // Empty gives "", and a single item is printed alone whatever printAll says.
        if (count == 0) return ""; // LoadingText에 쓰일 텍스트들이라서 공백으로 처리함.

        var firstItemValue = self.FirstOrDefault();
        if (count == 1) return $"{firstItemValue}";

        if (printAll) return string.Join(separator, self);

        // For example, with 5 items and displayItemCount 2, the result is "a,b 외 3 항목". When
        // displayItemCount is at least the count, every item is joined.
        int notPrintedItemCount = count - displayItemCount;

        if (notPrintedItemCount <= 0) return string.Join(separator, self);

        if (displayItemCount == 1) return $"{firstItemValue} 외 {notPrintedItemCount} {unit}";
        else return $"{string.Join(separator, self.Take(displayItemCount))} 외 {notPrintedItemCount} {unit}";
    }
}
