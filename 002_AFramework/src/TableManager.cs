using UnityEngine;

/// <summary>
/// The game's tables of values, one row a boss.
/// </summary>
public class TableManager : SingletonMonoBehaviour<TableManager>
{
    public Boss06Data Boss_06 = new Boss06Data();
}
