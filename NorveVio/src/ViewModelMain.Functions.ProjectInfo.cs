/*
 * Reloads project records for the main view model and rebuilds the project level of five tree
 * nodes in HierarchicalCustomerInfoVM, then hangs company entries from ProjectCompanyInfoList
 * under four of them. RefreshProjectInfo queries through FundamentalDataQueryProjectInfo, sorts
 * the result and, for company-role users, filters it. It publishes the result in ProjectInfoList,
 * ProjectInfoListByRemoteUnit and ProjectInfoListByMeterUnit and splits it into remote-unit and
 * meter-unit projects. The project tree items built in the first phase are kept as materialized
 * lists so the second phase can find them by ProjectId and attach children. Problems are gathered
 * into one CRLF-joined message that is logged and stored in the returned result's ErrorLog.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio;

public sealed partial class ViewModelMain : DorleZo.WindowViewModel
{
	#region FUNCTIONS
	/// <summary>
	/// Returns the query's own result object on the normal path, so IsSuccess reflects only the
	/// query; mapping problems found afterwards add to ErrorLog but leave IsSuccess true. Only a
	/// thrown exception produces a new failed result.
	/// </summary>
	public async Task<RunResult> RefreshProjectInfo(ProjectType projectType = ProjectType.전체)
	{
		// Stays null until the query returns; every path that reaches a return assigns it first.
		RunResult rr = null;
		string errorLog = null;

		try
		{
			#region _RUN: 프로젝트 정보 조회 & AppConfigInfo 설정
			// These start empty rather than null so the mapping phase below can search them even
			// when the query failed or returned no projects.
			IEnumerable<TreeViewItemByProjectInfoViewModel> projectInfoListByRemoteUnit_CustomerByCompanyNode = Enumerable.Empty<TreeViewItemByProjectInfoViewModel>();
			IEnumerable<TreeViewItemByProjectInfoViewModel> projectInfoListByRemoteUnitByUser_CustomerByCompanyNode = Enumerable.Empty<TreeViewItemByProjectInfoViewModel>();

			IEnumerable<TreeViewItemByProjectInfoViewModel> projectInfoListByRemoteUnit_CustomerByCommTypeAndProtocolTypeNode = Enumerable.Empty<TreeViewItemByProjectInfoViewModel>();

			IEnumerable<TreeViewItemByProjectInfoViewModel> projectInfoListByMeterUnit_CustomerByCompanyNode = Enumerable.Empty<TreeViewItemByProjectInfoViewModel>();
			IEnumerable<TreeViewItemByProjectInfoViewModel> projectInfoListByMeterUnitByUser_CustomerByCompanyNode = Enumerable.Empty<TreeViewItemByProjectInfoViewModel>();

			// The query result is unpacked into its status (QueryResult) and its records
			// (ResultData); ResultData is read only when the status reports success.
			var projectInfoRr = await FundamentalDataQueryProjectInfo(projectType, false);
			rr = projectInfoRr.QueryResult;
			if (rr.IsSuccess)
			{
				#region _RUN: 아이템 확인
				IEnumerable<ProjectInfoDtoViewModel> projectInfoVmList = projectInfoRr.ResultData;

				if (projectInfoVmList.IsNullOrEmpty())
				{
					// This is the first message, so plain assignment is used; later messages are
					// appended after a CRLF.
					errorLog = "사업 정보 없음";
					ProjectInfoList = Enumerable.Empty<ProjectInfoDtoViewModel>();
				}
				else
				{
					#region 내림차순 정렬
					// Later Where filters keep this order, so every tree node built below lists
					// projects newest ContractDate first.
					projectInfoVmList = projectInfoVmList.OrderByDescending(i => i.ContractDate);
					#endregion
					#region 업체 유저인 경우 - 사업업체 확인
					// A company user sees only projects that appear in ProjectCompanyInfoList. If
					// that list is empty, no project stays visible and a log line records the
					// missing mapping.
					if (AppConfig.UserInfo.AsCompanyRole)
					{
						if (ProjectCompanyInfoList.IsNullOrEmpty())
						{
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = "사업/업체 매핑 정보 없음";
							}
							else
							{
								errorLog += "\r\n사업/업체 매핑 정보 없음";
							}

							projectInfoVmList = Enumerable.Empty<ProjectInfoDtoViewModel>();
							// no more inspection
						}
						else
						{
							// Project ids can repeat across mapping rows, one row per company, so
							// they are reduced to distinct ids before filtering.
							IEnumerable<int> projIdListByUser = ProjectCompanyInfoList.Select(i => i.ProjectId).Distinct();

							// Filtering
							projectInfoVmList = projectInfoVmList.Where(i => projIdListByUser.Contains(i.ProjectId));
						}
					}
					#endregion
					#region 기본업체인 경우 - 사업업체 확인
					else if (AppConfig.UserInfo.AsDeveloperRole)
					{
						// nothing to do
					}
					#endregion

					#region Project Info for Global Filter, Dashboard Card
					// ProjectInfoList receives the sorted and role-filtered sequence, so company
					// users see the same subset in every consumer of this property.
					ProjectInfoList = projectInfoVmList;
					#endregion
					#region 원격단말기 TreeView(2Depth: ProjectInfo[tlile] - Company[tlie]) 아이템을 위해
					// Only the two remote-unit types and the two meter-unit types are routed to
					// trees; a project of any other type stays in ProjectInfoList but gets no tree
					// item.
					var projectInfoListByRemoteUnit = projectInfoVmList.Where(i => i.ProjectType == ProjectType.원격단말_신규 || i.ProjectType == ProjectType.원격단말_유지보수);
					var projectInfoListByMeterUnit = projectInfoVmList.Where(i => i.ProjectType == ProjectType.계량기_신규 || i.ProjectType == ProjectType.계량기_유지보수);


					ProjectInfoListByRemoteUnit = projectInfoListByRemoteUnit;
					ProjectInfoListByMeterUnit = projectInfoListByMeterUnit;


					// ToList fixes the item instances, so the items added to the node are the same
					// objects the mapping loop later finds and fills with company children. These
					// two plain company nodes allow a single checked item; the other three nodes
					// allow several.
					projectInfoListByRemoteUnit_CustomerByCompanyNode = projectInfoListByRemoteUnit.Select(i => new TreeViewItemByProjectInfoViewModel(
						i
						, HierarchicalCustomerInfoVM.CustomerByCompanyNode
						, i.ProjectName)
					{ CanOnlySingleItemCheck = true }).ToList();

					// Clearing happens before the empty check, so a refresh with no matching
					// projects empties the node instead of leaving stale items.
					HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.Clear();
					if (!projectInfoListByRemoteUnit_CustomerByCompanyNode.IsNullOrEmpty())
					{
						var itemView = HierarchicalCustomerInfoVM.CustomerByCompanyNode.ItemCollectionView;
						// The view refreshes once, when this scope ends after AddRange2, rather
						// than once per added item. Clearing SortDescriptions makes the view show
						// the items in insertion order, which is the ContractDate order set above.
						using var deferScope = itemView.DeferRefresh();
						itemView.SortDescriptions.Clear();
						HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.AddRange2(projectInfoListByRemoteUnit_CustomerByCompanyNode);
					}

					projectInfoListByMeterUnit_CustomerByCompanyNode = projectInfoListByMeterUnit.Select(i => new TreeViewItemByProjectInfoViewModel(
						i
						, HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode
						, i.ProjectName)
					{ CanOnlySingleItemCheck = true }).ToList();

					HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.Clear();
					if (!projectInfoListByMeterUnit_CustomerByCompanyNode.IsNullOrEmpty())
					{
						var itemView = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ItemCollectionView;
						using var deferScope = itemView.DeferRefresh();
						itemView.SortDescriptions.Clear();
						HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.AddRange2(projectInfoListByMeterUnit_CustomerByCompanyNode);
					}
					#endregion
					#region 원격단말기 TreeView(3Depth: ProjectInfo[tile] - Company[tile] - User[tile]) 아이템을 위해
					// NOTE: 아이템만 생성
					projectInfoListByRemoteUnit_CustomerByCommTypeAndProtocolTypeNode = projectInfoListByRemoteUnit.Select(i => new TreeViewItemByProjectInfoViewModel(
						i
						, HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode
						, i.ProjectName)
						{ CanOnlySingleItemCheck = false }).ToList();

					// This node gets project items only; the mapping loop below never adds company
					// children to it.
					HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ChildrenNodeItems.Clear();
					if (!projectInfoListByRemoteUnit_CustomerByCommTypeAndProtocolTypeNode.IsNullOrEmpty())
					{
						var itemView = HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ItemCollectionView;
						using var deferScope = itemView.DeferRefresh();
						itemView.SortDescriptions.Clear();
						HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ChildrenNodeItems.AddRange2(projectInfoListByRemoteUnit_CustomerByCommTypeAndProtocolTypeNode);
					}
					#endregion
					#region 원격단말기 TreeView(2Depth: ProjectInfo[tlile] - Company[tlie]) 아이템을 위해 After Role User
					projectInfoListByRemoteUnitByUser_CustomerByCompanyNode = projectInfoListByRemoteUnit.Select(i => new TreeViewItemByProjectInfoViewModel(
						i
						, HierarchicalCustomerInfoVM.CustomerByCompanyUserNode
						, i.ProjectName)
						{ CanOnlySingleItemCheck = false }).ToList();

					HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.Clear();
					if (!projectInfoListByRemoteUnitByUser_CustomerByCompanyNode.IsNullOrEmpty())
					{
						var itemView = HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ItemCollectionView;
						using var deferScope = itemView.DeferRefresh();
						itemView.SortDescriptions.Clear();
						HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.AddRange2(projectInfoListByRemoteUnitByUser_CustomerByCompanyNode);
					}


					projectInfoListByMeterUnitByUser_CustomerByCompanyNode = projectInfoListByMeterUnit.Select(i => new TreeViewItemByProjectInfoViewModel(
						i
						, HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode
						, i.ProjectName)
						{ CanOnlySingleItemCheck = false }).ToList();

					HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.Clear();
					if (!projectInfoListByMeterUnitByUser_CustomerByCompanyNode.IsNullOrEmpty())
					{
						var itemView = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ItemCollectionView;
						using var deferScope = itemView.DeferRefresh();
						itemView.SortDescriptions.Clear();
						HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.AddRange2(projectInfoListByMeterUnitByUser_CustomerByCompanyNode);
					}
					#endregion
				}
				#endregion
			}
			else
			{
				// Combines the query's own log with the result code, the localized error-code
				// label with its display value, and the reason, each on its own line after a dash.
				errorLog = $"{projectInfoRr.ErrorLog}\r\n- {rr.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})\r\n- {rr.Reason}";
				LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
			}
			#endregion
			#region _RUN: 프로젝트-제조사 정보 조회
			// Runs even when the query failed or no project passed the filter; the node lists are
			// then empty, so every mapping group is reported as a ProjectId mismatch.
			if (ProjectCompanyInfoList.IsNullOrEmpty())
			{
				if (string.IsNullOrWhiteSpace(errorLog))
				{
					errorLog = "사업/업체 매핑 정보 없음";
				}
				else
				{
					errorLog += "\r\n사업/업체 매핑 정보 없음";
				}
			}
			else
			{
				// Each group holds all company rows of one project; each project is matched once
				// against each of four node lists.
				var projectCompanyInfoListGroupedByProjectId = ProjectCompanyInfoList.GroupBy(i => i.ProjectId);
				foreach (var projectCompanyInfoGroup in projectCompanyInfoListGroupedByProjectId)
				{
					#region _RUN: 원격단말기
					#region CustomerByCompanyNode
					// A group is searched in both remote and meter lists. For example, a group for
					// a meter-unit project with ProjectId 7 is found in the two meter lists but
					// not in the two remote lists, so it adds two remote mismatch lines while its
					// meter items still get children.
					var eachProject = projectInfoListByRemoteUnit_CustomerByCompanyNode?.Where(i => i.Payload.ProjectId == projectCompanyInfoGroup.Key).FirstOrDefault();
					if (eachProject != null)
					{
						// Each node gets its own child view models whose parent is that node's
						// project item, ordered by DisplayName, which is the aggregated company
						// name.
						var projectCompanyVmList = projectCompanyInfoGroup
							.ToList()
							.Select(i => new TreeViewItemByProjectCompanyInfoViewModel(
								i
								, eachProject
								, i.AggregatedCompanyName)
							   )
							.OrderBy(i => i.DisplayName)
							.ToList()
							;
						// Existing children are replaced rather than merged, so repeated refreshes
						// do not duplicate company entries.
						eachProject.ChildrenNodeItems.Clear();
						if (!projectCompanyVmList.IsNullOrEmpty())
						{
							eachProject.ChildrenNodeItems.AddRange(projectCompanyVmList);
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog = $"사업ID 불일치 단말기 업체 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
						else
						{
							errorLog += $"\r\n사업ID 불일치 단말기 업체 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
					}
					#endregion
					#region CustomerByCompanyByMeterUnitNode
					eachProject = projectInfoListByMeterUnit_CustomerByCompanyNode?.Where(i => i.Payload.ProjectId == projectCompanyInfoGroup.Key).FirstOrDefault();
					if (eachProject != null)
					{
						var projectCompanyVmList = projectCompanyInfoGroup
							.ToList()
							.Select(i => new TreeViewItemByProjectCompanyInfoViewModel(
								i
								, eachProject
								, i.AggregatedCompanyName)
							   )
							.OrderBy(i => i.DisplayName)
							.ToList()
							;
						eachProject.ChildrenNodeItems.Clear();
						if (!projectCompanyVmList.IsNullOrEmpty())
						{
							eachProject.ChildrenNodeItems.AddRange(projectCompanyVmList);
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog = $"사업ID 불일치 계량기 업체 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
						else
						{
							errorLog += $"\r\n사업ID 불일치 계량기 업체 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
					}

					#endregion
					#region CustomerByCompanyUserNode
					eachProject = projectInfoListByRemoteUnitByUser_CustomerByCompanyNode?.Where(i => i.Payload.ProjectId == projectCompanyInfoGroup.Key).FirstOrDefault();
					if (eachProject != null)
					{
						var projectCompanyVmList = projectCompanyInfoGroup
							.ToList()
							.Select(i => new TreeViewItemByProjectCompanyInfoViewModel(
								i
								, eachProject
								, i.AggregatedCompanyName)
							   )
							.OrderBy(i => i.DisplayName)
							.ToList()
							;
						eachProject.ChildrenNodeItems.Clear();
						if (!projectCompanyVmList.IsNullOrEmpty())
						{
							eachProject.ChildrenNodeItems.AddRange(projectCompanyVmList);
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog = $"사업ID 불일치 단말기 업체 사용자 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
						else
						{
							errorLog += $"\r\n사업ID 불일치 단말기 업체 사용자 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
					}
					#endregion
					#region CustomerByCompanyByMeterUnitUserNode
					eachProject = projectInfoListByMeterUnitByUser_CustomerByCompanyNode?.Where(i => i.Payload.ProjectId == projectCompanyInfoGroup.Key).FirstOrDefault();
					if (eachProject != null)
					{
						var projectCompanyVmList = projectCompanyInfoGroup
							.ToList()
							.Select(i => new TreeViewItemByProjectCompanyInfoViewModel(
								i
								, eachProject
								, i.AggregatedCompanyName)
							   )
							.OrderBy(i => i.DisplayName)
							.ToList()
							;
						eachProject.ChildrenNodeItems.Clear();
						if (!projectCompanyVmList.IsNullOrEmpty())
						{
							eachProject.ChildrenNodeItems.AddRange(projectCompanyVmList);
						}
					}
					else
					{
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog = $"사업ID 불일치 계량기 업체 사용자 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
						else
						{
							errorLog += $"\r\n사업ID 불일치 계량기 업체 사용자 그룹 발생: ProjectId={projectCompanyInfoGroup.Key}";
						}
					}
					#endregion
					#endregion
				}
			}
			#endregion

			#region LOG
			// The collected messages are logged once here and copied to the returned result; rr is
			// not rebuilt, so the query's status and reason are kept.
			if (!string.IsNullOrWhiteSpace(errorLog))
			{
				LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
				rr.ErrorLog = errorLog;
			}
			#endregion

			return rr;
		}

		catch (Exception ex)
		{
			// Any node already cleared or refilled before the exception stays in that state;
			// nothing is rolled back here.
			errorLog = ex.Message;
			LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
			// The message is stored both as the result's reason text, together with the exception
			// type, and in ErrorLog. the exception is passed as null, so the exception object
			// itself is not carried in the result.
			rr = new(isSuccess: false, $"{ex.GetType()}\r\n{ex.Message}", exception: null) { ErrorLog = errorLog };
			return rr;
		}
	}
	#endregion
}
