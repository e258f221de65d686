namespace Evmera.Core
{
    internal interface IUnitHolder
    {
        BaseUnit CurrentUnit();
    }
}
