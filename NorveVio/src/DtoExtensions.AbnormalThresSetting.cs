using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        #region "AbnormalUsageCriteriaItemDtoViewModel -> ToQuarelixBasicType()"
        /// <summary>
        /// AbnormalThresSetting DTO 클래스를 AbnormalUsageCriteriaItemDtoViewModel 기본 클래스 유형으로 변환하는 확장 메서드
        /// </summary>
        /// <param name="self"><see cref="AbnormalThresSetting"/> 인스턴스</param>
        /// <returns>이상 사용량 기준 항목 DTO 객체 데이터</returns>
        /// <exception cref="ArgumentNullException"><paramref name="self"/>가 null인 경우 예외</exception>
        public static AbnormalUsageCriteriaItemDtoViewModel? ToQuarelixBasicType(this AbnormalThresSetting? self)
        {
            // Unlike the work-board and complaint view-model conversions, this one throws
            // ArgumentNullException, even though the parameter is declared nullable.
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }
		
            // Register and update audit fields come from the shared base mapping; only the
            // threshold values and keys are copied directly.
            var baseInfo = self.FromBaseDml();

            return new AbnormalUsageCriteriaItemDtoViewModel
            {
                SaveTime = baseInfo.SaveTime,
                SaveUserID = baseInfo.SaveUserID,
                SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo,
                // 데이터 변경 정보
                ModifyTime = baseInfo.ModifyTime,
                ModifyUserID = baseInfo.ModifyUserID,
                ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                ModifyUserInfo = baseInfo.ModifyUserInfo,

                RecentSettingKey = self.RecentSettingKey,
                TypeDetail = self.TypeDetail,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                IsUse = self.IsUse,
                AbnormalUsedType = self.AbnormalUsedType
            };
        }

        #endregion

        #region "AbnormalUsageCriteriaItemDtoViewModel -> ToDtoType()"
        /// <summary>
        /// 이상 사용량 기준 항목 DTO 클래스를 이상 사용량 기준 항목 COMM(Data Transfer Object) 객체 유형으로 변환하는 확장 메서드
        /// </summary>
        /// <param name="self"><see cref="AbnormalUsageCriteriaItemDtoViewModel"/> 인스턴스</param>
        /// <returns>이상 사용량 기준 항목 커뮤니케이션 객체 데이터</returns>
        /// <exception cref="NullReferenceException"><paramref name="self"/>가 null인 경우 예외</exception>
        public static AbnormalThresSetting ToDtoType(this AbnormalUsageCriteriaItemDtoViewModel self)
        {
            // A null view model throws NullReferenceException here, while the opposite direction
            // throws ArgumentNullException.
            if (self == null)
            {
                throw new NullReferenceException(nameof(self));
            }

            // Audit fields are produced by the shared base mapping so that every DTO type carries
            // register and update data in the same form.
            var (registerDt, registerUser, registerUserSeqId,
                lastUpdateDt, lastUpdateUser, lastUpdateUserSeqId,
                registerUserInfo, lastUpdateUserInfo) = self.ToBaseDml();
		
            return new AbnormalThresSetting
            {
                // 기본 정보, 등록
                RegisterDt = registerDt,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserSeqId,
                // 기본 정보, 변경
                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserSeqId,
                // 기본 정보, 사용자 정보
                RegisterUserInfo = registerUserInfo,
                LastUpdateUserInfo = lastUpdateUserInfo,
                
                AbnormalUsedType = self.AbnormalUsedType,
                RecentSettingKey = self.RecentSettingKey,
                TypeDetail = self.TypeDetail,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                IsUse = self.IsUse,
            };
        }
        #endregion
        
        #region "AbnormalUsageCriteriaRecordItemDtoViewModel -> ToQuarelixBasicType()"
        /// <summary>
        /// RecordAbnormalThresSetting DTO 클래스를 AbnormalUsageCriteriaItemRecordDtoViewModel 기본 클래스 유형으로 변환하는 확장 메서드
        /// </summary>
        /// <param name="self"><see cref="RecordAbnormalThresSetting"/> 인스턴스</param>
        /// <returns>이상 사용량 기준 변경 기록 항목 DTO 객체 데이터</returns>
        /// <exception cref="ArgumentNullException"><paramref name="self"/>가 null인 경우 예외</exception>
        public static AbnormalUsageCriteriaItemRecordDtoViewModel? ToQuarelixBasicType(this RecordAbnormalThresSetting? self)
        {
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }
		
            // 기본 정보 재설정
            var baseInfo = self.FromBaseDml();
            
            // 이상 사용량 기준 변경 기록 일자
            var recordRegisterDate = self.RecordRegisterDate.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // A record date that is missing or not in yyyyMMddHHmmss format becomes the Unix
            // epoch; for example "20240102030405" parses to 2 January 2024 03:04:05.
            return new AbnormalUsageCriteriaItemRecordDtoViewModel
            {
                // 기본 정보, 등록
                SaveTime = baseInfo.SaveTime,
                SaveUserID = baseInfo.SaveUserID,
                SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo,
                // 기본 정보, 변경
                ModifyTime = baseInfo.ModifyTime,
                ModifyUserID = baseInfo.ModifyUserID,
                ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                ModifyUserInfo = baseInfo.ModifyUserInfo,

                RecentSettingKey = self.RecentSettingKey,
                TypeDetail = self.TypeDetail,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                IsUse = self.IsUse,

                RecordAbnormaThresSettingId = self.RecordAbnormaThresSettingId,
                RecordKey = self.RecordKey,
                RecordRegisterDate = recordRegisterDate,
                RecordRegisterUser = self.RecordRegisterUser,
                AbnormalUsedType = self.AbnormalUsedType,
            };
        }
        #endregion

        #region "AbnormalUsageCriteriaItemRecordDtoViewModel -> ToDtoType()"
        /// <summary>
        /// 이상 사용량 기준 변경기록 항목 DTO 클래스를 이상 사용량 기준 변경기록 항목 COMM(Data Transfer Object) 객체 유형으로 변환하는 확장 메서드
        /// </summary>
        /// <param name="self"><see cref="AbnormalUsageCriteriaItemRecordDtoViewModel"/> 인스턴스</param>
        /// <returns>이상 사용량 기준 변경기록 항목 커뮤니케이션 객체 데이터</returns>
        /// <exception cref="NullReferenceException"><paramref name="self"/>가 null인 경우 예외</exception>
        public static RecordAbnormalThresSetting ToDtoType(this AbnormalUsageCriteriaItemRecordDtoViewModel self)
        {
            // A null view model throws NullReferenceException, the same as the other
            // view-model-to-DTO conversions.
            if (self == null)
            {
                throw new NullReferenceException(nameof(self));
            }

            var (registerDt, registerUser, registerUserSeqId,
                lastUpdateDt, lastUpdateUser, lastUpdateUserSeqId,
                registerUserInfo, lastUpdateUserInfo) = self.ToBaseDml();
            
            // 이상 사용량 기준 변경 기록 일자
            var recordRegisterDate = self.RecordRegisterDate <= DateTime.UnixEpoch ? "" : self.RecordRegisterDate.ToString("yyyyMMddHHmmss");

            // Record dates at or before the Unix epoch are sent as "", so the epoch written by the
            // reverse conversion is never sent back as a real date.
            return new RecordAbnormalThresSetting
            {
                // 기본 정보, 등록
                RegisterDt = registerDt,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserSeqId,
                // 기본 정보, 변경
                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserSeqId,
                // 기본 정보, 사용자 정보
                RegisterUserInfo = registerUserInfo,
                LastUpdateUserInfo = lastUpdateUserInfo,
                RecentSettingKey = self.RecentSettingKey,
                TypeDetail = self.TypeDetail,

                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                IsUse = self.IsUse,
                RecordAbnormaThresSettingId = self.RecordAbnormaThresSettingId,
                RecordKey = self.RecordKey,
                RecordRegisterDate = recordRegisterDate,
                RecordRegisterUser = self.RecordRegisterUser,
                AbnormalUsedType = self.AbnormalUsedType,
            };
        }
        #endregion

        #region "AbnormalUsageCriteriaItemRecordDefaultDtoViewModel -> ToQuarelixBasicType()"
        /// <summary>
        /// RecordAbnormalThresSettingDefault DTO 클래스를 AbnormalUsageCriteriaItemRecordDefaultDtoViewModel 기본 클래스 유형으로 변환하는 확장 메서드
        /// </summary>
        /// <param name="self"><see cref="RecordAbnormalThresSettingDefault"/> 인스턴스</param>
        /// <returns>이상 사용량 기준 변경 기록 초기값 항목 DTO 객체 데이터</returns>
        /// <exception cref="ArgumentNullException"><paramref name="self"/>가 null인 경우 예외</exception>
        public static AbnormalUsageCriteriaItemRecordDefaultDtoViewModel? ToQuarelixBasicType(this RecordAbnormalThresSettingDefault? self)
        {
            // The parameter is nullable, but null input still throws ArgumentNullException.
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }
		
            // 기본 정보 재설정
            var baseInfo = self.FromBaseDml();
            
            // 이상 사용량 기준 변경 기록 일자
            var recordRegisterDate = self.RecordRegisterDate.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // Only the record identity, record date and user, and the setting key are mapped for
            // default records; threshold values and the usage flag are not part of this view
            // model.
            return new AbnormalUsageCriteriaItemRecordDefaultDtoViewModel
            {
                // 기본 정보, 등록
                SaveTime = baseInfo.SaveTime,
                SaveUserID = baseInfo.SaveUserID,
                SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo,
                // 기본 정보, 변경
                ModifyTime = baseInfo.ModifyTime,
                ModifyUserID = baseInfo.ModifyUserID,
                ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                ModifyUserInfo = baseInfo.ModifyUserInfo,
                RecordAbnormaThresSettingDefaultId = self.RecordAbnormaThresSettingDefaultId,
                RecordKey = self.RecordKey,
                RecordRegisterDate = recordRegisterDate,
                RecordRegisterUser = self.RecordRegisterUser,
                RecentSettingKey = self.RecentSettingKey,
            };
        }
        #endregion
    }
}
