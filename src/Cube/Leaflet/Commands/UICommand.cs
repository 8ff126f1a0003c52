namespace TelbeRo.Cube.Leaflet.Commands
{
}
