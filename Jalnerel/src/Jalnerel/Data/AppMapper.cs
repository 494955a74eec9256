/*
 * Init compiles the mappings registered so far with ExpressMapper's static Mapper.
 */
using Contracts.Shared;
using ExpressMapper;
using Jalnerel.Data.Models;

namespace Jalnerel.Data
{
    public static class AppMapper
    {
        public static void Init()
        {
            ExpressMapper.Mapper.Compile();
        }
    }
}
