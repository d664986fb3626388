// Namespaces that a using line names (Employees.cs: Debugging.DataAccess, which the entities' assembly
// does not hold; EmployeeTerritoriesReprository.cs: Debugging.Interfaces) and that no type needs.
namespace Debugging.DataAccess { }
namespace Debugging.Interfaces { }
