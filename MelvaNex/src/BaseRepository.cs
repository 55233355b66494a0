/*
 * Provides an abstract in-memory cache keyed by TKey, built directly on ConcurrentDictionary so
 * callers can also use the dictionary's own methods. Subclasses supply the key extraction and the
 * single-item add, update and remove. The protected list helpers loop over those single-item
 * methods and stop at the first Fail, so items before a failing one stay applied. GetList takes a
 * snapshot of the values, and Get returns default when a key is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;

namespace MelvaNex
{
    public abstract class BaseRepository<TKey, TValue> : ConcurrentDictionary<TKey, TValue>
    {/// <summary>
     /// 저장소의 결과 값 ENUM : Success or Failed
     /// </summary>
        public enum RepositoyResult
        {
            Success = 0,
            Fail = 1
        }

        public abstract RepositoyResult LoadFromDb();

        public abstract TKey GetKey(TValue tValue);

        protected abstract RepositoyResult Add(TValue tValue, bool isOverwrite = true);

        protected abstract RepositoyResult Update(TValue tValue);


        protected abstract RepositoyResult Remove(TValue tValue);

        public abstract RepositoyResult RemoveAll();

        /// <summary>
        /// 변경이 발생했는지 확인 Flag
        /// </summary>
        protected bool Changed { get; set; }

        /// <summary>
        /// A null list fails, and an empty list succeeds without changing anything. Example: with
        /// three items where the second fails, the first stays added, the third is never tried, and
        /// the call returns Fail.
        /// </summary>
        protected RepositoyResult AddList(List<TValue> tList, bool isOverwrite = true)
        {
            if (tList == null)
            {
                return RepositoyResult.Fail;
            }
            foreach (var item in tList)
            {
                var result = Add(item, isOverwrite);
                if (result == RepositoyResult.Fail)
                {
                    return result;
                }
            }

            return RepositoyResult.Success;
        }

        protected RepositoyResult UpdateList(List<TValue> tList)
        {

            if (tList == null)
            {
                return RepositoyResult.Fail;
            }
            foreach (var item in tList)
            {
                var result = Update(item);
                if (result == RepositoyResult.Fail)
                {
                    return result;
                }
            }
            return RepositoyResult.Success;
        }

        protected RepositoyResult RemoveList(List<TValue> tList)
        {
            if (tList == null)
            {
                return RepositoyResult.Fail;
            }
            foreach (var item in tList)
            {
                var result = Remove(item);
                if (result == RepositoyResult.Fail)
                {
                    return result;
                }
            }


            return RepositoyResult.Success;
        }

       
        /// <summary>
        /// Builds a new list on each read, so later changes to the cache do not show up in a list
        /// already returned.
        /// </summary>
        public List<TValue> GetList
        {
            get
            {
                
                
                return this.Values.ToList();
            }
        }

        

        /// <summary>
        /// A null key throws ArgumentNullException from TryGetValue instead of returning default.
        /// </summary>
        public TValue Get(TKey tKey)
        {
            if(!this.TryGetValue(tKey, out var ret))
            {
                // A missing key and a stored null look the same to the caller, because both return
                // null for reference types.
                return default;
            }
            return ret;
        }


    }


}
