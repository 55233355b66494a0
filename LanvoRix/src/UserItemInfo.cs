using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 유저 정보
    /// </summary>
    public class UserItemInfo : IEncrypt, ICloneable
    {
        /// <summary>
        /// Marker flag; no logic in this class reads it.
        /// </summary>
        public bool IsDummy { get; set; }

        /// <summary>
        /// Each new object gets a fresh GUID and sequence key, so items made apart never match,
        /// even with the same user ID.
        /// </summary>
        public UserItemInfo()
        {
            UserUUID = Guid.NewGuid();
            UserSeqKey = Util.CreateUniqueKeyOnUUID();
        }


        /// <summary>
        /// [유저] GUID
        /// </summary>
        public Guid UserUUID { get; set; }

        public string? LoginToken { get; set; }

        /// <summary>
        /// Numeric ID; UserSeqKey is the string key made from a UUID.
        /// </summary>
        public int UserSeqId { get; set; }
        
        public string? UserSeqKey { get; set; }

        /// <summary>
        /// [유저] 사용자 명칭
        /// </summary>
        public string? UserName { get; set; }


        /// <summary>
        /// [유저정보] 비고
        /// </summary>
        public string? Note { get; set; }
        /// <summary>
        /// [유저] 사용자 아이디
        /// </summary>
        [Required]
        public string? UserID { get; set; }

        /// <summary>
        /// Holds only the encrypted form; every get decrypts and every set encrypts again.
        /// </summary>
        private string? _userPassword;
        /// <summary>
        /// [유저] 비밀번호(암호화 저장)
        /// </summary>
        public string? UserPassword
        {
            // Decrypts on every read; repeated reads repeat the work.
            get
            {
                return Decrypt(_userPassword);
            }
            // Encrypts on write, so copying this property from another object encrypts the plain
            // text again and does not copy the cipher.
            set
            {
                _userPassword = Encrypt(value);
            }
        }






        /// <summary>
        /// [권한]
        /// </summary>
        public int AuthorityId { get; set; }
        /// <summary>
        /// Loaded authority object for AuthorityId; it may be null when not joined.
        /// </summary>
        public AuthorityItemInfo? AuthorityItemInfo { get; set; }
        /// <summary>
        /// The three role flags are separate bools; nothing here makes one imply another.
        /// </summary>
        public bool AsCompanyRole { get; set; }  // [직원] 전사권한
        public bool AsDeveloperRole { get; set; }  // [직원] 개발권한
        public bool AsHighCouncil { get; set; }  // [직원] 최고관리자


        /// <summary>
        /// [유저] 생년월일
        /// </summary>
        public DateTime UserDateOfBirth { get; set; }

        /// <summary>
        /// [유저] 직급
        /// </summary>
        public string? UserRank { get; set; }

        /// <summary>
        /// [유저] 조직(회사) 명칭
        /// </summary>
        public string? Organization { get; set; }

        /// <summary>
        /// [유저] 조직(부서) 명칭
        /// </summary>
        public string? OrganizationSub { get; set; }


        /// <summary>
        /// Display names next to CompanyID and DivisionID below; they are not kept in sync with the
        /// IDs.
        /// </summary>
        public string? CompanyName { get; set; }
        public string? DivisionName { get; set; }

        /// <summary>
        /// [조직] 회사ID
        /// </summary>
        public int CompanyID
        {
            get; set;
        } 
        /// <summary>
        /// [조직] 사업부ID
        /// </summary>
        public int DivisionID
        {
            get; set;
        } 

        /// <summary>
        /// [조직] 중구분코드
        /// </summary>
        public int OrganizationSubID
        {
            get; set;
        }


        /// <summary>
        /// [부서정보] 부서명
        /// </summary>
        public string? Department { get; set; }

        /// <summary>
        /// [부서정보] 부서ID
        /// </summary>
        public int DepartmentID { get; set; }



        /// <summary>
        /// [유저] 휴대전화
        /// </summary>
        [Phone]
        public string? UserPhoneNumber { get; set; }

        /// <summary>
        /// [부서정보] 대표전화
        /// </summary>
        [Phone]
        public string? DepartmentPhoneNumber { get; set; }

        /// <summary>
        /// [유저] 이메일
        /// </summary>
        [EmailAddress]
        public string? UserEMail { get; set; }

        /// <summary>
        /// [유저] 주소
        /// </summary>
        public string? UserAddress { get; set; }
        /// <summary>
        /// [조직] CompanyAddress
        /// </summary>
        public string? CompanyAddress { get; set; }


        /// <summary>
        /// [검침원 정보] 검침원ID
        /// </summary>
        public int MeterManId { get; set; }

        /// <summary>
        /// [검침원 정보] 검침원 여부
        /// </summary>
        public bool AsMeterMan { get; set; }




        /// <summary>
        /// [유저] 클라이언트 종별
        /// </summary>
        public NodeType UserClientType { get; set; }

        /// <summary>
        /// [유효 정보] 비밀번호 만료일
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// [유효 정보] 유효한 유저 여부
        /// </summary>
        public bool IsValidUser { get; set; }

        /// <summary>
        /// [유효 정보] 유저 사용여부
        /// </summary>
        public bool IsUse { get; set; }

        /// <summary>
        /// [알림 설정] 알림 수신 여부
        /// </summary>
        public bool IsAlarmRcv { get; set; }

        /// <summary>
        /// [근무 코드]
        /// </summary>
        public WorkFlags WorkFlags { get; set; }


        // NODE

        /// <summary>
        /// [정보] 저장시간
        /// </summary>
        public DateTime SaveTime { get; set; }



        /// <summary>
        /// [정보] 저장사용자 일련번호
        /// </summary>
        public int SaveUserSequenceID
        {
            get; set;
        }
        /// <summary>
        /// [정보] 저장사용자
        /// </summary>
        public string? SaveUserID { get; set; }
        
        /// <summary>
        /// Audit user objects; this may point to another user, even to this one.
        /// </summary>
        public UserItemInfo? SaveUserInfo { get; set; }

        /// <summary>
        /// [정보] 변경시간
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// [정보] 변경사용자 일련번호
        /// </summary>
        public int ModifyUserSequenceID { get; set; }
        /// <summary>
        /// [정보] 변경사용자
        /// </summary>
        public string? ModifyUserID { get; set; }

        public UserItemInfo? ModifyUserInfo { get; set; }

        /// <summary>
        /// IEncrypt member; works only through Util, so null handling depends on Util.
        /// </summary>
        public string? Encrypt(string? plainText)
        {
            return Util.EncryptString(plainText);
        }

        public string? Decrypt(string? cipherText)
        {
            return Util.DecryptString(cipherText);
        }

        /// <summary>
        /// MemberwiseClone copies fields, so _userPassword is copied as cipher text without a new
        /// encryption.
        /// </summary>
        protected virtual UserItemInfo ShallowCopy()
        {
            return (UserItemInfo)MemberwiseClone();
        }

        /// <summary>
        /// Despite the name, the three nested objects are shared by reference, which makes this the
        /// same as ShallowCopy; changing them through the copy also changes the original.
        /// </summary>
        public virtual UserItemInfo DeepCopy()
        {
            var newItem = (UserItemInfo)MemberwiseClone();
            newItem.SaveUserInfo = SaveUserInfo;
            newItem.ModifyUserInfo = ModifyUserInfo;
            newItem.AuthorityItemInfo = AuthorityItemInfo;

            return newItem;
        }

        /// <summary>
        /// ICloneable member; returns the DeepCopy result typed as object.
        /// </summary>
        public object Clone()
        {
            return DeepCopy();
        }

        public override string ToString()
        {
            // The password is left out of the printed text.
            return $"UserID: {UserID} / UserName: {UserName} / CompanyID: {CompanyID} / DivisionID: {DivisionID} / Organization: {Organization} / OrganizationSub: {OrganizationSub}/ ModifyTime: {ModifyTime}";
        }
    }
}
