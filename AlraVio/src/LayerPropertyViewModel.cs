using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;
using DorleZo;

namespace AlraVio
{
    /// <summary>
    /// View model of the layer property dialog: the features found under a map click (given to LoadAsync)
    /// and the one picked in its grid, which the map that opened the dialog highlights.
    /// </summary>
    public class LayerPropertyViewModel : DialogViewModel
    {
        private IEnumerable<GisShapeFeatureInfo> _gisAttributeInfoList;
        private GisShapeFeatureInfo _selectedGisAttributeInfo;

        public LayerPropertyViewModel(ViewModelBase parent = null) : base(parent)
        {
            WhoAmI = "레이어 속성 VM";
        }

        public IEnumerable<GisShapeFeatureInfo> GisAttributeInfoList
        {
            get => _gisAttributeInfoList;
            set => SetProperty(ref _gisAttributeInfoList, value);
        }

        /// <summary>
        /// 그리드 자료 선택: the map that opened the dialog shows the picked feature.
        /// </summary>
        public GisShapeFeatureInfo SelectedGisAttributeInfo
        {
            get => _selectedGisAttributeInfo;
            set
            {
                if (SetProperty(ref _selectedGisAttributeInfo, value))
                {
                    (ParentViewModel as QuarelixGisMapViewModel)?.SelectedFeatureLayerSelectedChanged(this);
                    (ParentViewModel as QuarelixLocationMapViewModel)?.SelectedFeatureLayerSelectedChanged(this);
                }
            }
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            GisAttributeInfoList = loadParam as IEnumerable<GisShapeFeatureInfo>;
        }
    }
}
