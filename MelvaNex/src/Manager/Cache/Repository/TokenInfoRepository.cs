/*
 * Caches TokenInfoDTO values, one per pair of server code and product code. Update works as an
 * upsert through Add with overwrite.
 */
using EldaVio;
using MelvaNex.Client;
using LanvoRix;
using System;

namespace MelvaNex.Manager.Cache.Repository
{
    public class TokenInfoRepository : BaseRepository<string, TokenInfoDTO>
    {
        public override BaseRepository<string, TokenInfoDTO>.RepositoyResult LoadFromDb()
        {
            try
            {
                return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Success;
            }
            catch (Exception)
            {
                return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Fail;
            }
        }

        /// <summary>
        /// A null value maps to the empty key. Example: ServerCode 3 and ProductCode 7 give "3_7".
        /// Each enum is written as its integer value, not its name.
        /// </summary>
        public override string GetKey(TokenInfoDTO tValue)
        {
            if (tValue == null)
            {
                return "";
            }

            var key = $"{(int)tValue.ServerCode}_{(int)tValue.ProductCode}";

            return key;
        }

        /// <summary>
        /// With isOverwrite, any entry under the key is removed first, so TryAdd normally succeeds
        /// and the new value replaces the old one. Without it, an existing key makes TryAdd fail
        /// and Fail is returned.
        /// </summary>
        protected override BaseRepository<string, TokenInfoDTO>.RepositoyResult Add(TokenInfoDTO tValue, bool isOverwrite = true)
        {
            var key = GetKey(tValue);

            if (isOverwrite)
            {
                this.TryRemove(key, out var oldValue);
            }

            if (this.TryAdd(key, tValue))
            {
                return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Success;
            }
            else
            {
                return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Fail;
            }
        }

        /// <summary>
        /// Only the key built from tValue is used, so any value with the same server and product
        /// codes removes the stored entry. Fail means no entry had that key.
        /// </summary>
        protected override BaseRepository<string, TokenInfoDTO>.RepositoyResult Remove(TokenInfoDTO tValue)
        {
            var key = GetKey(tValue);

            if (TryRemove(key, out var oldValue))
            {
                return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Success;
            }
            else
            {
                return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Fail;
            }
        }
        public override BaseRepository<string, TokenInfoDTO>.RepositoyResult RemoveAll()
        {
            this.Clear();
            return BaseRepository<string, TokenInfoDTO>.RepositoyResult.Success;
        }

        /// <summary>
        /// Goes through Add with overwrite, so a value whose key is absent is inserted rather than
        /// rejected.
        /// </summary>
        protected override BaseRepository<string, TokenInfoDTO>.RepositoyResult Update(TokenInfoDTO tValue)
        {
            var result = Add(tValue, true);

            return result;
        }
    }
}
