using System.Collections.Generic;
using LanvoRix;
using PellaRen;

namespace NorveVio;

// 프로젝트 진행 현황 읽기 파라미터
public record RegisterSuyonggaManagementByProjectLoadParameter(IEnumerable<ProjectProgressDetailItem> FilterCategoryList, IEnumerable<ProjectProgressStatusDetailInfo> FilterItemList)
{

}
