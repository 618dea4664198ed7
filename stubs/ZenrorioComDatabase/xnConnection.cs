// Stand-in for the connection type of the ZenrorioComDatabase component's interop library,
// which can't be had here. It is empty: nothing in this project calls a member of it.
namespace ZenrorioComDatabase
{
	public interface xnConnection
	{
	}
}
