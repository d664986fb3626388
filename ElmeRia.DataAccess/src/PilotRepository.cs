/*
 * Concrete pilot repository; all behaviour comes from PilotRepositoryBase.
 */
using ElmeRia.Entities;

namespace ElmeRia.DataAccess
{
	public class PilotRepository : PilotRepositoryBase
	{
	}
} // namespace ElmeRia.DataAccess
