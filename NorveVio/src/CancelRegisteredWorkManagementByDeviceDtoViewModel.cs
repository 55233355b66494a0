/*
 * Empty view model type in the NorveVio namespace, holding no state.
 */
namespace NorveVio
{
    public class CancelRegisteredWorkManagementByDeviceDtoViewModel
    {
    }
}
