// Stand-in for strange-ioc's pool extension (the IoC library is not here): src only imports the namespace, nothing in it is used.
namespace strange.extensions.pool.api
{
    public interface IPool
    {
    }
}
