// Stands in for ExpressMapper's Mapper; the app registers no mappings, so Compile has nothing to do.
namespace ExpressMapper
{
    public static class Mapper
    {
        public static void Compile()
        {
        }
    }
}
