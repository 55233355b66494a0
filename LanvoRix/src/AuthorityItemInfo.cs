/*
 * Represents one authority (role) record: who it applies to, its kind, menu templates, login and
 * privacy flags, plus display-only aggregates and creation and change audit data. Construction
 * stamps a fresh GUID and a key from Util. The three As* properties are recomputed from
 * AuthorityTarget and AuthorityType on every read. Clone hands back DeepCopy, which copies field
 * values, rebuilds UserList and shares the two audit user objects with the source. Encrypt and
 * Decrypt pass straight through to Util and ignore the instance's own fields.
 */
using System;
using System.Collections.Generic;

namespace LanvoRix
{
    public class AuthorityItemInfo : IEncrypt, ICloneable
    {
        public AuthorityItemInfo()
        {
            // Runs before any object initializer, so a loader that assigns AuthorityUUID
            // afterwards replaces this generated value.
            AuthorityUUID = Guid.NewGuid();
            AuthorityKey = Util.CreateUniqueKeyOnUUID();
        }


        /// <summary>
        /// 권한ID
        /// </summary>
        public int AuthorityId { get; set; }

        /// <summary>
        /// 권한 Key
        /// </summary>
        public string AuthorityKey { get; set; }

        /// <summary>
        /// 권한이름
        /// </summary>
        public string AuthorityName { get; set; }

        /// <summary>
        /// 권한자
        /// </summary>
        public AuthorityTarget AuthorityTarget { get; set; }

        /// <summary>
        /// 권한 구분
        /// </summary>
        public AuthorityType AuthorityType { get; set; }

        public bool AsCompanyRole => AuthorityTarget == AuthorityTarget.업체;
        public bool AsDeveloperRole => AuthorityTarget == AuthorityTarget.개발사;
        /// <summary>
        /// True when the target or the type is Unknown, or the type is 관리자. These checks overlap
        /// the other two: target 업체 with type 관리자 makes both AsCompanyRole and AsHighCouncil true.
        /// </summary>
        public bool AsHighCouncil => AuthorityTarget == AuthorityTarget.Unknown || AuthorityType == AuthorityType.Unknown || AuthorityType == AuthorityType.관리자;

        /// <summary>
        /// shareConfig에 저장되는 메뉴 템플릿
        /// </summary>
        public int MenuTemplateID { get; set; }

        public int MobileMenuTemplateID { get; set; }

        /// <summary>
        /// PC 서비스로그인 가능여부
        /// </summary>
        public bool IsPcUser { get; set; }

        /// <summary>
        /// MOBILE 서비스로그인 가능여부
        /// </summary>
        public bool IsMobileUser { get; set; }


        /// <summary>
        /// 사용여부
        /// </summary>
        public bool IsUse { get; set; }

        /// <summary>
        /// 모바일 개인정보 노출 여부
        /// </summary>
        public bool IsMobileShowPrivateInfo { get; set; }

        /// <summary>
        /// PC 개인정보 노출 여부
        /// </summary>
        public bool IsPcShowPrivateInfo { get; set; }


        /// <summary>
        /// 비고
        /// </summary>
        public string Note { get; set; }


        //-- Column 제외 ----------------------------
        public Guid AuthorityUUID { get; set; }
        public int PcMenuCount { get; set; }
        public int MobileMenuCount { get; set; }
        public int UserCount { get; set; }
        /// <summary>
        /// Nothing here keeps UserCount in step with this sequence. DeepCopy gives the clone a new
        /// list in its place.
        /// </summary>
        public IEnumerable<UserItemInfo> UserList { get; set; }
        public string UserListDisplay { get; set; }

        //------------------------------------------------------------------------------
        //-- 최초저장정보
        public DateTime SaveTime { get; set; }
        public int SaveUserSequenceID { get; set; }
        public string SaveUserID { get; set; }
        public UserItemInfo SaveUserInfo { get; set; }

        //------------------------------------------------------------------------------
        //-- 마지막 수정 정보
        public DateTime ModifyTime { get; set; }
        public int ModifyUserSequenceID { get; set; }
        public string ModifyUserID { get; set; }
        public UserItemInfo ModifyUserInfo { get; set; }


        //---------------------------------------------------------------
        public string Encrypt(string plainText)
        {
            return Util.EncryptString(plainText);
        }

        public string Decrypt(string cipherText)
        {
            return Util.DecryptString(cipherText);
        }

        //-- ICloneable Interface 구현 ------------------------------
        protected virtual AuthorityItemInfo ShallowCopy()
        {
            return (AuthorityItemInfo)MemberwiseClone();
        }

        public virtual AuthorityItemInfo DeepCopy()
        {
            // MemberwiseClone copies every value field and reference, so the clone starts out
            // pointing at the source's UserList and user info objects until they are handled
            // below.
            var clone = (AuthorityItemInfo)MemberwiseClone();

            // The clone keeps the very same UserItemInfo objects for save and modify info, so a
            // change made to one of them through the clone also shows in the source.
            clone.SaveUserInfo = SaveUserInfo;
            clone.ModifyUserInfo = ModifyUserInfo;

            // Whenever the loop below is skipped, the clone gets this empty list rather than the
            // source's sequence.
            List<UserItemInfo> cloneList = [];

            if (!UserList.IsNullOrEmpty())
            {
                foreach (var item in UserList)
                {
                    // Null entries and null copies are dropped, so a source of [A, null, B] yields
                    // [copy of A, copy of B]: two items instead of three.
                    var cloneInfo = item?.DeepCopy();
                    if (cloneInfo != null)
                    {
                        cloneList.Add(cloneInfo);
                    }
                }
            }

            clone.UserList = cloneList;

            return clone;
        }



        //Interface을 구현하므로 Clone()도 구현한다.
        public object Clone()
        {
            // Goes through the virtual DeepCopy, so a subclass override decides what Clone
            // returns; callers cast the object result back.
            return DeepCopy();
        }

        //---------------------------------------------------------------
        public override string ToString()
        {
            return $"AuthorityId: {AuthorityId} / AuthorityKey: {AuthorityKey} / AuthorityName: {AuthorityName} / AuthorityTarget: {AuthorityTarget} / AuthorityType: {AuthorityType} / IsPcUser: {IsPcUser}/ IsMobileUser: {IsMobileUser}";
        }
    }
}
