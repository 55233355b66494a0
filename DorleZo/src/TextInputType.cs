/*
 * Lists text input kinds: Default, which is zero, or Multiline.
 */
namespace DorleZo;


public enum TextInputType
{
    Default,
    Multiline,
}
