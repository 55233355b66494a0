/*
 * Caches authentication code records in the concurrent dictionary, keyed by AuthenticationCode.
 * Add, Update and Remove report Success or Fail from the dictionary's Try methods, and the base
 * list helpers drive them one item at a time.
 */
using System;

namespace MelvaNex.Manager.Cache.Repository
{
    public class AuthenticationCodeInfoRepository : BaseRepository<string, AuthenticationCodeInfoDTO>
    {

        public override RepositoyResult LoadFromDb()
        {
            try
            {
                return RepositoyResult.Success;
            }
            catch(Exception)
            {
                return RepositoyResult.Fail;
            }
        }

        /// <summary>
        /// A record whose AuthenticationCode is null yields a null key, and the dictionary calls
        /// then throw ArgumentNullException.
        /// </summary>
        public override string GetKey(AuthenticationCodeInfoDTO tValue)
        {
            if (tValue == null)
            {
                return "";
            }

            return tValue.AuthenticationCode;
        }

        protected override RepositoyResult Add(AuthenticationCodeInfoDTO tValue, bool isOverwrite = true)
        {
            var key = GetKey(tValue);

            // With overwrite, the old entry is removed first so that TryAdd can succeed. Without
            // it, an existing key makes TryAdd return false. Example: adding code A twice with
            // isOverwrite false gives Success and then Fail.
            if (isOverwrite)
            {
                TryRemove(key, out _);
            }
            if (TryAdd(key, tValue))
            {
                return RepositoyResult.Success;

            }
            return RepositoyResult.Fail;
        }

        protected override RepositoyResult Remove(AuthenticationCodeInfoDTO tValue)
        {
            var key = GetKey(tValue);
            // Fails when the key is absent, which makes RemoveList stop at that item.
            if (TryRemove(key, out _))
            {
                return RepositoyResult.Success;
            }
            return RepositoyResult.Fail;
        }

        public override RepositoyResult RemoveAll()
        {
            Clear();
            return RepositoyResult.Success;
        }

        protected override RepositoyResult Update(AuthenticationCodeInfoDTO tValue)
        {
            // Uses the default overwrite, so updating a code that is not cached inserts it.
            return Add(tValue);
        }
    }
}
