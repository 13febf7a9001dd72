//stand-in for MapGuide's envelope, a rectangle by its lower left and upper right corners: nothing
//here reads the corners, so only the constructor stands
namespace OSGeo.MapGuide
{
    public class MgEnvelope
    {
        public MgEnvelope(double lowerLeftX, double lowerLeftY, double upperRightX, double upperRightY)
        {
        }
    }
}
