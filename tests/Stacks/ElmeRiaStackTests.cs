/*
 * Exercises the pilot and passenger-log repositories and the pilot service against a freshly built
 * schema. The constructor runs before each test, drops both tables, reruns the shipped schema
 * script and points the repository assembly's connection setting at the fixture's database, so
 * every test starts with empty tables. The repository tests read through a new repository instance
 * to see only what has reached the database. The service test talks to a locally hosted service
 * over a client channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElmeRia.DataAccess;
using ElmeRia.Entities;
using ElmeRia.Service;
using Sculpture.Tests.SqlServer;
using Xunit;

namespace Sculpture.Tests.Stacks
{
    /// <summary>
    /// The ElmeRia stack (ElmeRia.Entities, ElmeRia.DataAccess's LINQ to SQL repositories, ElmeRia.Service's services) against the SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class ElmeRiaStackTests
    {
        public ElmeRiaStackTests(SqlServerFixture db)
        {
            // The drops come before the script so each test gets new, empty tables.
            db.RunScript("DROP TABLE IF EXISTS PassengerLog; DROP TABLE IF EXISTS Pilot;" + Stack.Script("ElmeRia.DataAccess/sql/ElmeRia.sql"));
            // Writes the connection string into the repository assembly's Settings, which the
            // repositories are meant to read.
            Stack.UseDatabase(typeof(PilotRepository), db.ConnectionString);
        }

        /// <summary>
        /// Age, gender and flight date are fixed, so only the name and pilot key differ between
        /// logs.
        /// </summary>
        private static PassengerLog Log(string name, short pilotId)
        {
            return new PassengerLog { PassengerName = name, Age = 30, Gender = "f", FlightDate = new DateTime(2024, 3, 5, 14, 7, 9), PilotId = pilotId };
        }

        [Fact]
        public void PilotRepositoryStagesWritesUntilCommitAndFillsTheIdentityKey()
        {
            PilotRepository repository = new PilotRepository();
            Pilot anna = new Pilot { PilotName = "Anna" };
            Pilot bert = new Pilot { PilotName = "Bert" };
            repository.Insert(new List<Pilot> { anna, bert });
            // A second repository sees no rows, so Insert only stages the pilots until
            // CommitChanges.
            Assert.Empty(new PilotRepository().GetAll());
            repository.CommitChanges();
            Assert.True(anna.PilotId > 0);
            // Keys come in insertion order, e.g. if Anna gets 5, Bert gets 6.
            Assert.Equal(anna.PilotId + 1, bert.PilotId);

            bert.PilotName = "Bert Berg";
            repository.Update(bert);
            repository.Delete(anna);
            // The update and delete are still staged, so the database still holds Anna's row.
            Assert.Equal("Anna", new PilotRepository().GetById(anna.PilotId).PilotName);
            repository.CommitChanges();

            PilotRepository fresh = new PilotRepository();
            Assert.Equal("Bert Berg", fresh.GetById(bert.PilotId).PilotName);
            // Find takes a condition as text, not a lambda.
            Assert.Equal(bert.PilotId, Assert.Single(fresh.Find("PilotName = 'Bert Berg'")).PilotId);
            Assert.Empty(fresh.Find("PilotId = " + anna.PilotId));
        }

        [Fact]
        public void PassengerLogsAreListedByPilotAndDeletedByCondition()
        {
            PilotRepository pilots = new PilotRepository();
            Pilot carla = new Pilot { PilotName = "Carla" };
            Pilot dirk = new Pilot { PilotName = "Dirk" };
            pilots.Insert(new List<Pilot> { carla, dirk });
            pilots.CommitChanges();

            PassengerLogRepository logs = new PassengerLogRepository();
            logs.Insert(new List<PassengerLog> { Log("Eva", carla.PilotId), Log("Fritz", carla.PilotId), Log("Gina", dirk.PilotId) });
            logs.CommitChanges();
            // The order Eva, Fritz is asserted, not just the set of names.
            Assert.Equal(new[] { "Eva", "Fritz" }, new PassengerLogRepository().GetByPilot(carla.PilotId).Select(l => l.PassengerName));

            // Delete also takes a text condition and is staged like the other writes.
            logs.Delete("PassengerName = 'Eva'");
            logs.CommitChanges();
            Assert.Equal(new[] { "Fritz" }, new PassengerLogRepository().GetByPilot(carla.PilotId).Select(l => l.PassengerName));
        }

        [Fact]
        public void PilotServiceWritesThroughItsRepositoryOverAChannel()
        {
            ServiceHost host;
            // The host comes back through the out parameter so the finally block can close it even
            // when an assertion fails.
            IPilotService service = Stack.Open<IPilotService>(typeof(PilotService), out host);
            try
            {
                service.Insert(new Pilot { PilotName = "Hanna" });
                // The key is read back through Find, since Insert sends a serialized copy across
                // the channel.
                Pilot hanna = Assert.Single(service.Find("PilotName = 'Hanna'"));
                hanna.PilotName = "Hanna Hart";
                service.Update(hanna);
                Assert.Equal("Hanna Hart", service.GetById(hanna.PilotId).PilotName);
                service.Delete(hanna);
                // No CommitChanges is called here, so each service call's write must already be
                // stored.
                Assert.Empty(service.GetAll());
            }
            finally
            {
                host.Close();
            }
        }
    }
}
