// Stand-in for the EasyRoads3D road-building asset: UIController names the namespace and uses
// nothing in it.
namespace EasyRoads3D
{
}
