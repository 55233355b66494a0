/*
 * Caches TokenMapInfoDTO values keyed by authentication code and server code. Update overwrites
 * through Add, so a missing key is inserted.
 */
using EldaVio;
using MelvaNex.Client;
using LanvoRix;
using System;

namespace MelvaNex.Manager.Cache.Repository
{
    public class TokenMapInfoRepository : BaseRepository<string, TokenMapInfoDTO>
    {
        public override BaseRepository<string, TokenMapInfoDTO>.RepositoyResult LoadFromDb()
        {
            try
            {
                return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Success;
            }
            catch (Exception)
            {
                return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Fail;
            }
        }

        /// <summary>
        /// A null value maps to the empty key. Example: AuthenticationCode "abc" with ServerCode 2
        /// gives "abc_2". AuthenticationCode is written as-is, while ServerCode is written as its
        /// integer value.
        /// </summary>
        public override string GetKey(TokenMapInfoDTO tValue)
        {
            if (tValue == null)
            {
                return "";
            }

            var key = $"{tValue.AuthenticationCode}_{(int)tValue.ServerCode}";

            return key;
        }

        /// <summary>
        /// With isOverwrite, the old entry under the same key is removed first so the new value
        /// takes its place. Without it, a key that is already present makes TryAdd fail, and Fail
        /// is returned.
        /// </summary>
        protected override BaseRepository<string, TokenMapInfoDTO>.RepositoyResult Add(TokenMapInfoDTO tValue, bool isOverwrite = true)
        {
            var key = GetKey(tValue);

            if (isOverwrite)
            {
                this.TryRemove(key, out var oldValue);
            }

            if (this.TryAdd(key, tValue))
            {
                return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Success;
            }
            else
            {
                return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Fail;
            }
        }

        /// <summary>
        /// Matches by key only: any value with the same authentication code and server code removes
        /// the stored entry. Fail means nothing was stored under that key.
        /// </summary>
        protected override BaseRepository<string, TokenMapInfoDTO>.RepositoyResult Remove(TokenMapInfoDTO tValue)
        {
            var key = GetKey(tValue);

            if (TryRemove(key, out var oldValue))
            {
                return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Success;
            }
            else
            {
                return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Fail;
            }
        }
        /// <summary>
        /// Empties the repository and always reports Success, even when it was already empty.
        /// </summary>
        public override BaseRepository<string, TokenMapInfoDTO>.RepositoyResult RemoveAll()
        {
            this.Clear();
            return BaseRepository<string, TokenMapInfoDTO>.RepositoyResult.Success;
        }

        /// <summary>
        /// Calls Add with overwrite, so Update both replaces and inserts, and only reports Fail if
        /// TryAdd still fails.
        /// </summary>
        protected override BaseRepository<string, TokenMapInfoDTO>.RepositoyResult Update(TokenMapInfoDTO tValue)
        {
            var result = Add(tValue, true);

            return result;
        }
    }
}
