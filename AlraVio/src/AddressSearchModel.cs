using FensaTia;
using DorleZo;

namespace AlraVio
{
    /// <summary>
    /// View model of the address search dialog that a map view model opens.
    /// </summary>
    public class AddressSearchModel : DialogViewModel
    {
        public AddressSearchModel(ViewModelBase parent = null) : base(parent)
        {
            WhoAmI = "주소검색 VM";
        }
    }
}
