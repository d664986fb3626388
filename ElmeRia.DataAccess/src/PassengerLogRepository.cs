/*
 * Concrete passenger log repository; all behaviour comes from PassengerLogRepositoryBase.
 */
using ElmeRia.Entities;

namespace ElmeRia.DataAccess
{
	public class PassengerLogRepository : PassengerLogRepositoryBase
	{
	}
} // namespace ElmeRia.DataAccess
