/// <summary>
/// Item kinds matching TypeItem, but with skins split into coin and premium kinds.
/// </summary>
public enum TypeItemDice
{
    COIN, HEART, MAGNET, SKINCOIN, SKINPREMIUM, SKILL, COINPACKCHEST
}
