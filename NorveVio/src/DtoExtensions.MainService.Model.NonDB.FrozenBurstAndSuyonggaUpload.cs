/*
 * Extension methods that map model objects to DTO view models and back. Audit and row fields are
 * copied for meter-unit change upload rows, and communication analysis is wrapped in a total-info
 * model. Frozen/burst statistics cells are reshaped into export data, and remote-unit cancel
 * models are built. The last two methods turn an Excel DataRow, or an existing total-info model,
 * into an upload-info model using a per-server field layout. Both of those return null when a
 * required field is blank, so callers must null-check their results. The file keeps no state of
 * its own.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using FenteTro;
using System.Data;

namespace NorveVio
{
	/// <summary>
	/// AbsDtoObject Extension 컬렉션
	/// </summary>
	public static partial class DtoExtensions
	{
		/// <summary>
		/// Copies the audit block and the upload-row fields into a new
		/// MeterUnitChangeUploadRowInfo. A null input throws NullReferenceException with message
		/// "self" before any mapping is tried.
		/// </summary>
		public static MeterUnitChangeUploadRowInfo ToDtoType(this MeterUnitChangeUploadRowResultDtoViewModel self)
		{
			if (self == null)
			{
				throw new NullReferenceException("self");
			}
			// The eight audit fields come from ToBaseDml on the view model and are then copied one
			// by one, so the result carries whatever ToBaseDml produced.
			var baseProperties = self.ToBaseDml();
			MeterUnitChangeUploadRowInfo ret = new MeterUnitChangeUploadRowInfo
			{
				RegisterDt = baseProperties.RegisterDt,
				RegisterUser = baseProperties.RegisterUser,
				RegisterUserSeqId = baseProperties.RegisterUserSeqId,
				LastUpdateDt = baseProperties.LastUpdateDt,
				LastUpdateUser = baseProperties.LastUpdateUser,
				LastUpdateUserSeqId = baseProperties.LastUpdateUserSeqId,
				RegisterUserInfo = baseProperties.RegisterUserInfo,
				LastUpdateUserInfo = baseProperties.LastUpdateUserInfo,
				ChangeUploadRowId = self.ChangeUploadRowId,
				ChangeUploadRowKey = self.ChangeUploadRowKey,
				ChangeUploadKey = self.ChangeUploadKey,
				MeterMaintenanceKey = self.MeterMaintenanceKey,
				UploadStep = self.UploadStep,
				RowNum = self.RowNum,
				OldSuyPkMain = self.OldSuyPkMain,
				NewSuyPkMain = self.NewSuyPkMain,
				OldValidStatus = self.OldValidStatus,
				OldValidStatusMemo = self.OldValidStatusMemo,
				NewValidStatus = self.NewValidStatus,
				NewValidStatusMemo = self.NewValidStatusMemo
			};
			return ret;
		}

		/// <summary>
		/// Builds a total-info model in which only CommHistory is set. Rates are renamed on the
		/// way: ReceiveRate goes to ReceiveSuccessRate, GumchimRate to GumchimSuccessRate and
		/// CommunicationRate to CommunicationSuccessRate.
		/// </summary>
		public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this CommunicationStatusAnalysisBySuyonggaDetail self)
		{
			if (self is null)
			{
				// The parameter name reported is the type name, not "self".
				throw new ArgumentNullException(nameof(CommunicationStatusAnalysisBySuyonggaDetail));
			}

			return new SuyonggaTotalInfoDtoViewModel()
			{
				CommHistory = new CommunicationHistoryTotalDtoViewModel()
				{
					BaseDateTime = self.BaseDateTime,
					DayOfWeek = self.DayOfWeek,
					ReceiveSuccessRate = self.ReceiveRate,
					GumchimSuccessRate = self.GumchimRate,
					CommunicationSuccessRate = self.CommunicationRate,
					DeviceStatus = self.DeviceStatus,
					AbnormalStatus = self.AbnormalStatus,
					CommStatusType = self.CommStatusType,
					MngType = self.MngType,
					DeviceAlarmList = self.DeviceAlarmStatusList,
					AbnormalUsedList = self.AbnormalUsedTypeList,
					CommStatusList = self.CommStatusTypeList,
					ReceiveRateOverUnderResult = self.ReceiveRateOverUnderResult,
					GumchimRateOverUnderResult = self.GumchimRateOverUnderResult,
					CommunicationRateOverUnderResult = self.CommunicationRateOverUnderResult,
				}
			};
		}

		/// <summary>
		/// Flattens a cell into export data: base date, total count, and one FrozenBurstSubCell per
		/// sub item. A null self, or a null SubDataList (which Select rejects with
		/// ArgumentNullException), throws instead of producing an empty result.
		/// </summary>
		public static FrozenHisExportData ToQuarelixBasicType(this MeterFrozenBurstCell self)
		{
			// DivisionName stays null for any sub item whose DivisionInfo is null. ToList copies
			// the mapped items at this point.
			FrozenHisExportData ret = new()
			{
				BaseDt = self.BaseDt,
				TotalCount = self.TotalCount,
				SubDataList = self.SubDataList.Select(c => new FrozenBurstSubCell
				{
					DivisionName = c.DivisionInfo?.DivisionName,
					Cd = c.SiGunGuCd,
					Name = c.SiGunGuName,
					Count = c.Count
				}).ToList()
			};

			return ret;
		}
		/// <summary>
		/// Builds export data for one division with one FrozenBurstCell per sub cell. Each of the
		/// five category lists is mapped from MstCd/MstName/Count into FrozenBurstSubCell.
		/// </summary>
		public static FrozenHisExportData ToQuarelixBasicType(this MeterFrozenBurstDivisionCell self)
		{
			// Only the outer DataList is materialized by ToList. The five inner Select results
			// stay deferred, so they read the source cell's lists each time they are enumerated
			// and create new FrozenBurstSubCell objects on each pass.
			FrozenHisExportData ret = new()
			{
				DivisionName = self.DivisionInfo?.DivisionName,
				DataList = self.SubDataList.Select(c => new FrozenBurstCell
				{
					BaseDt = c.BaseDt,
					TotalCount = c.TotalCount,
					SubBeforeMeterTypeDataList = c.SubBeforeMeterTypeDataList.Select(a => new FrozenBurstSubCell
					{
						Cd = a.MstCd,
						Name = a.MstName,
						Count = a.Count
					}),
					SubBuildTypeDataList = c.SubBuildTypeDataList.Select(b => new FrozenBurstSubCell
					{
						Cd = b.MstCd,
						Name = b.MstName,
						Count = b.Count
					}),
					SubFrozenReasonTypeDataList = c.SubFrozenReasonTypeDataList.Select(d => new FrozenBurstSubCell
					{
						Cd = d.MstCd,
						Name = d.MstName,
						Count = d.Count
					}),
					SubLaggingTypeDataList = c.SubLaggingTypeDataList.Select(e => new FrozenBurstSubCell
					{
						Cd = e.MstCd,
						Name = e.MstName,
						Count = e.Count
					}),
					SubAfterMeterTypeDataList = c.SubAfterMeterTypeDataList.Select(f => new FrozenBurstSubCell
					{
						Cd = f.MstCd,
						Name = f.MstName,
						Count = f.Count
					})
				}).ToList()
			};

			return ret;
		}

		/// <summary>
		/// Maps a single sub cell with the same field choice as the inner lambda in the
		/// MeterFrozenBurstCell overload: division name, SiGunGu code and name, and count.
		/// </summary>
		public static FrozenBurstSubCell ToQuarelixBasicType(this MeterFrozenBurstSubCell self)
		{
			FrozenBurstSubCell ret = new()
			{
				DivisionName = self.DivisionInfo?.DivisionName,
				Cd = self.SiGunGuCd,
				Name = self.SiGunGuName,
				Count = self.Count
			};

			return ret;
		}

		#region RmUnit

		/// <summary>
		/// Calls FromBaseDml on self before anything is read, then nests the converted header, rows
		/// and file into a new extension view model.
		/// </summary>
		public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasiSuyonggaTotalInfoType(this RmUnitCancelExportInfoExtension self)
		{
			self.FromBaseDml();

			// Each row is wrapped in a SelectableItemViewModel built with the fixed arguments "",
			// false and true around the converted row. The file model must be non-null here,
			// because its ToQuarelixBasicType is called directly.
			SuyonggaTotalInfoDtoViewModel ret = new()
			{
				RmUnitCancelExportInfoExtensionDtoVM = new()
				{
					RmUnitCancelExportInfoDtoVM = self.ToQuarelixBasicType(),
					RmUnitCancelExportRowInfoDtoList = self.RmUnitCancelExportRowInfoList.Select(c => new SelectableItemViewModel<RmUnitCancelExportRowInfoDtoViewModel>("", false, c.ToQuarelixBasicType(), true)).ToList(),
					RmUnitCancelExportUploadFileInfo = self.RmUnitCancelExportFile.ToQuarelixBasicType()
				}
			};
			// CustomKey is set after construction, from the source file's CancelExportKey. It
			// needs the converted upload file info to be non-null.
			ret.RmUnitCancelExportInfoExtensionDtoVM.RmUnitCancelExportUploadFileInfo.CustomKey = self.RmUnitCancelExportFile.CancelExportKey;

			return ret;
		}

		/// <summary>
		/// 원격검침 해지 대상 확인시 사용
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasiSuyonggaTotalInfoType(this RmUnitCancelRowList self)
		{
			// RemoteUnitInfo is null when RmUnitInfo is null. The cancel row part is always built
			// through ToQuarelixRmUnitCancelRowType.
			SuyonggaTotalInfoDtoViewModel ret = new()
			{
				RmUnitCancelRowDtoViewModel = self.ToQuarelixRmUnitCancelRowType(),
				RemoteUnitInfo = self.RmUnitInfo?.ToQuarelixBasicType()
			};

			return ret;
		}

		/// <summary>
		/// Straight field copy of a cancel row into its view model with no conversion or checks.
		/// </summary>
		public static RmUnitCancelRowDtoViewModel ToQuarelixRmUnitCancelRowType(this RmUnitCancelRowList self)
		{
			RmUnitCancelRowDtoViewModel ret = new()
			{
				RegisterDateTime = self.RegisterDateTime,
				CompanyName = self.CompanyName,
				DisplayType = self.DisplayType,
				SerialNo = self.SerialNo,
				ImeiUuid = self.ImeiUuid,
				DeviceLoggerKey = self.DeviceLoggerKey,
				Ctn = self.Ctn,
				CancelUserBasicData = self.CancelUserBasicData,
				CancelReason = self.CancelReason,
				CancelDateTime = self.CancelDateTime,
				RmUnitKey = self.RmUnitKey,
			};

			return ret;
		}

		#endregion

		#region SuyonggaListExcel


		/// <summary>
		/// Reads one uploaded Excel row by column position; which columns are read depends on the
		/// server. Returns null when the row has no columns or a required cell is blank. Cells are
		/// read with "as string", so a cell holding a non-string value such as a number becomes
		/// null and the row is rejected. Example (인천): cells "12-3", " 045-67 ", "A1", "F2" give
		/// SiGunGuCode "123", management number "04567", ThingNumber "A1", FaucetNumber "F2".
		/// </summary>
		public static SuyonggaUploadInfoDtoViewModel ToQuarelixBasicSuyonggaExcelUploadType(this DataRow self, ServerCode server)
		{
			SuyonggaUploadInfoDtoViewModel ret = new SuyonggaUploadInfoDtoViewModel(null);

			string? siGunGuCode = null;
			string? suyonggaManagementNumber = null;
			string? thingNumber = null;
			string? faucetNumber = null;

			// A row detached from any table, or a table with no columns, counts as zero columns.
			var columnCount = self.Table?.Columns?.Count ?? 0;
			if (columnCount <= 0)
			{
				LogUtil.AddLog("유효한 컬럼이 없습니다", LogType.ERROR);
				// Returns null despite the non-nullable return type; the caller has to check.
				return null!;
			}

			// The column check above only rules out zero columns. A branch that reads index 1, 2
			// or 3 on a narrower sheet makes the DataRow indexer throw.
			switch (server)
			{
				case ServerCode.인천:
				case ServerCode.인천_외부:
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					thingNumber = self[2] as string;
					// The missing thing and faucet numbers are only logged here. Rejection happens
					// in the combined check below, which requires all four cells in this branch.
					if (String.IsNullOrWhiteSpace(thingNumber))
					{
						LogUtil.AddLog("thingNumber is NULL");
					}
					faucetNumber = self[3] as string;
					if (String.IsNullOrWhiteSpace(faucetNumber))
					{
						LogUtil.AddLog("faucetNumber is NULL");
					}
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber) || String.IsNullOrWhiteSpace(thingNumber) || String.IsNullOrWhiteSpace(faucetNumber))
					{
						//null인 경우 return
						return null!;
					}
					// Trim runs before the hyphen removal, so outer spaces and every "-" are
					// dropped from the SiGunGu code and the management number.
					siGunGuCode = siGunGuCode.Trim()
						.Replace("-", "");
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");
					// The thing and faucet numbers are only trimmed; any hyphens in them are kept.
					thingNumber = thingNumber?.Trim();
					faucetNumber = faucetNumber?.Trim();

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					ret.FaucetNumber = faucetNumber;
					return ret;

				// Only column 0 is read. thingNumber is never assigned in this branch, so
				// ThingNumber is set to null and SiGunGuCode and FaucetNumber stay unset.
				case ServerCode.부천:
				case ServerCode.부천_외부:
				case ServerCode.부천_운영:
					suyonggaManagementNumber = self[0] as string;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;

				case ServerCode.시흥:
				case ServerCode.시흥_외부:
					suyonggaManagementNumber = self[0] as string;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;

				// Two columns are required. Unlike the 인천 branch, the SiGunGu code is stored
				// exactly as read, without Trim or hyphen removal; only the management number is
				// cleaned.
				case ServerCode.고양:
				case ServerCode.고양_외부:
				case ServerCode.고양_DMZ:
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same single-column layout as 부천: one management number and a null ThingNumber.
				case ServerCode.구리:
				case ServerCode.구리_외부:
				case ServerCode.구리_DMZ:
					suyonggaManagementNumber = self[0] as string;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same two-column layout as 고양, with the SiGunGu code stored uncleaned.
				case ServerCode.충주:
				case ServerCode.충주_외부:
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same two-column layout as 고양.
				case ServerCode.담양:
				case ServerCode.담양_외부:
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same two-column layout as 고양.
				case ServerCode.안성:
				case ServerCode.안성_외부:
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same single-column layout as 부천.
				case ServerCode.시연:
					suyonggaManagementNumber = self[0] as string;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same two-column layout as 고양.
				case ServerCode.개발서버:
				case ServerCode.포팅서버:
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Any other server reads four columns. Only the first three are required, so a
				// blank faucet cell is logged and kept rather than rejecting the row. Example:
				// "41-1", "77-8", " T9 ", empty gives "411", "778", "T9" and an empty or null
				// FaucetNumber.
				default:
					// 예외 처리 (개별, 기타 지자체, 높은 버전 http 지자체)
					siGunGuCode = self[0] as string;
					suyonggaManagementNumber = self[1] as string;
					thingNumber = self[2] as string;
					if (String.IsNullOrWhiteSpace(thingNumber))
					{
						LogUtil.AddLog("thingNumber is NULL");
					}
					faucetNumber = self[3] as string;
					if (String.IsNullOrWhiteSpace(faucetNumber))
					{
						LogUtil.AddLog("faucetNumber is NULL");
					}
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber) || String.IsNullOrWhiteSpace(thingNumber))
					{
						//null인 경우 return
						return null!;
					}
					siGunGuCode = siGunGuCode.Trim()
						.Replace("-", "");
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");
					// FaucetNumber is stored as read, without Trim, unlike the 인천 branch.
					thingNumber = thingNumber.Trim();
					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					ret.FaucetNumber = faucetNumber;
					return ret;
			}
		}

		/// <summary>
		/// Builds the same upload-info shape from data already loaded into a total-info model, so
		/// it can be compared with a row from the DataRow overload. A missing SuyonggaInfo or
		/// MeterUnitInfo yields null fields through "?.", and a required blank field then returns
		/// null.
		/// </summary>
		public static SuyonggaUploadInfoDtoViewModel ToQuarelixBasicSuyonggaCheckType(this SuyonggaTotalInfoDtoViewModel self, ServerCode server)
		{
			// The result is always created here and is only replaced by a null return on the early
			// exits.
			SuyonggaUploadInfoDtoViewModel? ret = new SuyonggaUploadInfoDtoViewModel(null);

			string? siGunGuCode = null;
			string? suyonggaManagementNumber = null;
			string? thingNumber = null;
			string? faucetNumber = null;

			switch (server)
			{
				case ServerCode.인천:
				case ServerCode.인천_외부:
					// 인천 takes the SiGunGu code from SuyPk2, the management number from SuyPkFull,
					// and the thing and faucet numbers from MeterUnitInfo. All four are required,
					// as in the DataRow overload.
					siGunGuCode = self.SuyonggaInfo?.SuyPk2;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyPkFull;
					thingNumber = self.MeterUnitInfo?.ItemNumber;
					if (String.IsNullOrWhiteSpace(thingNumber))
					{
						LogUtil.AddLog("thingNumber is NULL");
					}
					faucetNumber = self.MeterUnitInfo?.BundleNumber;
					if (String.IsNullOrWhiteSpace(faucetNumber))
					{
						LogUtil.AddLog("faucetNumber is NULL");
					}
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber) ||
						String.IsNullOrWhiteSpace(thingNumber) || String.IsNullOrWhiteSpace(faucetNumber))
					{
						//null인 경우 return
						return null!;
					}
					// Cleaning matches the DataRow overload: hyphens are removed from the code and
					// the management number, and the other two fields are only trimmed.
					siGunGuCode = siGunGuCode.Trim()
						.Replace("-", "");
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");
					thingNumber = thingNumber?.Trim();
					faucetNumber = faucetNumber?.Trim();
					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					ret.FaucetNumber = faucetNumber;

					return ret;
				case ServerCode.부천:
				case ServerCode.부천_외부:
				case ServerCode.부천_운영:
					// These servers use SuyonggaNumber as the management number. ThingNumber is
					// set to the still-null local.
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;

				case ServerCode.시흥:
				case ServerCode.시흥_외부:
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				case ServerCode.고양:
				case ServerCode.고양_외부:
				case ServerCode.고양_DMZ:
					// The SiGunGu code comes from SuyPk1 and is stored without cleaning, matching
					// the column-based 고양 branch.
					siGunGuCode = self.SuyonggaInfo?.SuyPk1;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");
					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				case ServerCode.구리:
				case ServerCode.구리_외부:
				case ServerCode.구리_DMZ:
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same two-field layout as 고양, reading SuyPk1 and SuyonggaNumber.
				case ServerCode.충주:
				case ServerCode.충주_외부:
					siGunGuCode = self.SuyonggaInfo?.SuyPk1;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;

					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;

				case ServerCode.담양:
				case ServerCode.담양_외부:
					siGunGuCode = self.SuyonggaInfo?.SuyPk1;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					// 담양 alone also fills ThingNumber, from SuyPk3. That value is neither required
					// nor trimmed, so it may be null or padded.
					thingNumber = self.SuyonggaInfo?.SuyPk3;

					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;

				// Same two-field layout as 고양.
				case ServerCode.안성:
				case ServerCode.안성_외부:
					siGunGuCode = self.SuyonggaInfo?.SuyPk1;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;

					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same single-field layout as 부천.
				case ServerCode.시연:
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					if (String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
				// Same two-field layout as 고양.
				case ServerCode.개발서버:
				case ServerCode.포팅서버:
					siGunGuCode = self.SuyonggaInfo?.SuyPk1;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;

					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;

				// Unlike the DataRow default, which requires a thing number, this default needs
				// only the SiGunGu code and the management number. ThingNumber and FaucetNumber
				// stay null.
				default:
					// 예외 처리 (개별, 기타 지자체, 높은 버전 http 지자체)
					siGunGuCode = self.SuyonggaInfo?.SuyPk1;
					suyonggaManagementNumber = self.SuyonggaInfo?.SuyonggaNumber;
					if (String.IsNullOrWhiteSpace(siGunGuCode) || String.IsNullOrWhiteSpace(suyonggaManagementNumber))
					{
						return null!;
					}
					suyonggaManagementNumber = suyonggaManagementNumber.Trim()
						.Replace("-", "");

					ret.SiGunGuCode = siGunGuCode;
					ret.SuyonggaManagementNumber = suyonggaManagementNumber;
					ret.ThingNumber = thingNumber;
					return ret;
			}
		}


		#endregion
	}
}
