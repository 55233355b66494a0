using FensaTia;
using DorleZo;

namespace AlraVio
{
    /// <summary>
    /// View model of the road view dialog: holds the road view page address the map opened it with.
    /// </summary>
    public class RoadViewModel : DialogViewModel
    {
        private string _roadViewUrl;

        public RoadViewModel(string roadViewUrl, ViewModelBase parent = null) : base(parent)
        {
            WhoAmI = "로드뷰 VM";
            RoadViewUrl = roadViewUrl;
        }

        public string RoadViewUrl
        {
            get => _roadViewUrl;
            set => SetProperty(ref _roadViewUrl, value);
        }
    }
}
