/*
 * Reverses completion for int items, with one reason text.
 */
using EldaVio;

namespace PellaRen
{
    public class DeCompletionMngPerProjectSetRequestDTO : SetRequestBaseDTO<int>
    {
        public string DeCompletionReasion { get; set; }
    }
}
