/*
 * Lists sets of map base functions, from None through All.
 */
namespace DorleZo;


public enum MapBaseFunction
{
    None,
    FunctionsType1,
    FunctionsType2,
    CustomType1,
    All,
}
