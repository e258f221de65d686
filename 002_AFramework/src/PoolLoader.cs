/// <summary>
/// The level's pools: the bullets and bombs thrown, and the items and enemies placed.
/// </summary>
public class PoolLoader : SingletonMonoBehaviour<PoolLoader>
{
    public ObjectPool PoolBullet = new ObjectPool();

    public ObjectPool PoolItem = new ObjectPool();
}
