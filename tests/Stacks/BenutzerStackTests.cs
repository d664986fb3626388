/*
 * Tests the user-and-rights repositories and WCF services against a shared SQL Server fixture, and
 * the translators on their own. The constructor of BenutzerStackTests runs before each test: it
 * drops the six tables, runs the model script and then sets the repository assembly's connection
 * setting to the fixture's database. Writes to a repository are staged until CommitChanges, and
 * the tests check this by reading through fresh repository instances. The service tests host a
 * service through Stack.Open and close the host in finally.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DataAccess;
using Entities;
using Sculpture.Tests.SqlServer;
using Xunit;

namespace Sculpture.Tests.Stacks
{
    /// <summary>
    /// The users and rights stack (Entities, DataAccess's LINQ to SQL repositories, WCFService's services) against the SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class BenutzerStackTests
    {
        public BenutzerStackTests(SqlServerFixture db)
        {
            // Dropping the tables before the model script runs keeps rows from earlier tests out
            // of this one, so the Assert.Empty and Assert.Single checks can rely on it.
            db.RunScript("DROP TABLE IF EXISTS Benutzer, Benutzergruppe, Recht, BezBenutzerGruppe, BezBenutzerRecht, BezGruppeRecht;"
                + Stack.Script("DataAccess/sql/SculptureModel.sql"));
            // This must run before any repository is created in the test, so that repositories
            // read the fixture's connection string rather than the app.config value.
            Stack.UseDatabase(typeof(BenutzerRepository), db.ConnectionString);
        }

        [Fact]
        public void BenutzerRepositoryStagesGuidKeyedRowsUntilCommit()
        {
            BenutzerRepository repository = new BenutzerRepository();
            Benutzer max = Benutzer.CreateBenutzer(Guid.NewGuid(), "P1", "Muster", "Max", "max", "geheim");
            Benutzer eva = Benutzer.CreateBenutzer(Guid.NewGuid(), "P2", "Beispiel", null, "eva", "geheim");
            repository.Insert(new List<Benutzer> { max, eva });
            // A fresh repository sees no rows because Insert only staged them and nothing has been
            // committed yet.
            Assert.Empty(new BenutzerRepository().GetAll());
            repository.CommitChanges();
            Assert.True(max.Equals(new BenutzerRepository().GetById(max.idx)));
            // Find takes a raw condition string, and the Guid passed to CreateBenutzer is the key
            // it matches by.
            Assert.Equal(eva.idx, Assert.Single(new BenutzerRepository().Find("Login = 'eva'")).idx);

            max.Vorname = "Maximilian";
            repository.Update(max);
            repository.Delete(eva);
            // One commit applies both the staged update and the staged delete, so only max
            // remains, with the new Vorname.
            repository.CommitChanges();
            Assert.Equal("Maximilian", Assert.Single(new BenutzerRepository().GetAll()).Vorname);
        }

        [Fact]
        public void RechtAndItsRelationRowsAreFoundByGuidAndDeletedByCondition()
        {
            RechtRepository rechte = new RechtRepository();
            Recht lesen = Recht.CreateRecht(Guid.NewGuid(), "Lesen", true, false, false);
            rechte.Insert(new List<Recht> { lesen, Recht.CreateRecht(Guid.NewGuid(), "Schreiben", false, true, false) });
            rechte.CommitChanges();
            // Only lesen was created with its lesen flag set to true, so this condition matches
            // exactly one row.
            Assert.Equal(lesen.idx, Assert.Single(new RechtRepository().Find("lesen = 1")).idx);

            BezBenutzerRechtRepository links = new BezBenutzerRechtRepository();
            Guid benutzerId = Guid.NewGuid();
            links.Insert(BezBenutzerRecht.CreateBezBenutzerRecht(Guid.NewGuid(), benutzerId, lesen.idx));
            links.CommitChanges();
            Assert.Equal(benutzerId, Assert.Single(new BezBenutzerRechtRepository().Find("RechtId = '" + lesen.idx + "'")).BenutzerId);

            // Delete also accepts a condition, and it likewise takes effect only after
            // CommitChanges.
            links.Delete("BenutzerId = '" + benutzerId + "'");
            links.CommitChanges();
            Assert.Empty(new BezBenutzerRechtRepository().GetAll());

            // A record built outside the repository, whose row exists, is deleted too.
            RechtRepository other = new RechtRepository();
            // This repository never loaded the row, so the delete goes by the entity's idx alone.
            other.Delete(Recht.CreateRecht(lesen.idx, "Lesen", true, false, false));
            other.CommitChanges();
            Assert.Equal("Schreiben", Assert.Single(new RechtRepository().GetAll()).Bezeichnung);
        }

        [Fact]
        public void RechtServiceWritesThroughRepositoryAndTranslatorOverAChannel()
        {
            ServiceHost host;
            // The host comes back through the out parameter so that finally can close it even when
            // an assertion fails.
            WCFService.IRechtService service = Stack.Open<WCFService.IRechtService>(typeof(WCFService.RechtService), out host);
            try
            {
                WCFService.Recht recht = new WCFService.Recht(Guid.NewGuid(), "Lesen", true, false, false);
                service.Insert(recht);
                // The change is made only to the local contract, and Update sends it to the
                // service before GetById reads it back.
                recht.schreiben = true;
                service.Update(recht);
                Assert.True(recht.Equals(service.GetById(recht.idx)));
                Assert.Equal(recht.idx, Assert.Single(service.Find("schreiben = 1")).idx);
                service.Delete(recht);
                Assert.Empty(service.GetAll());
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void BenutzergruppeServiceFindsAGroupByItsIdOverAChannel()
        {
            ServiceHost host;
            WCFService.IBenutzergruppeService service = Stack.Open<WCFService.IBenutzergruppeService>(typeof(WCFService.BenutzergruppeService), out host);
            try
            {
                Guid admins = Guid.NewGuid();
                service.Insert(new WCFService.Benutzergruppe(admins, "Admins"));
                service.Insert(new WCFService.Benutzergruppe(Guid.NewGuid(), "Gäste"));
                // GetById must pick out Admins among the two groups by its Guid.
                Assert.Equal("Admins", service.GetById(admins).Bezeichnung);
            }
            finally
            {
                host.Close();
            }
        }
    }

    /// <summary>
    /// The WCFService translators between the entities of Entities and the data contracts.
    /// </summary>
    public class TranslatorTests
    {
        [Fact]
        public void TranslatorsCarryEveryFieldBothWays()
        {
            Benutzer benutzer = Benutzer.CreateBenutzer(Guid.NewGuid(), "P1", "Muster", "Max", "max", "geheim");
            // Translating to the contract and back must keep every field equal, both for a single
            // Benutzer and for a list of Recht.
            Assert.True(benutzer.Equals(WCFService.BenutzerTranslator.ToEntity(WCFService.BenutzerTranslator.ToDataContract(benutzer))));
            Recht recht = Recht.CreateRecht(Guid.NewGuid(), "Löschen", false, true, true);
            List<Recht> back = WCFService.RechtTranslator.ToEntityList(WCFService.RechtTranslator.ToDataContractList(new List<Recht> { recht }));
            Assert.True(recht.Equals(Assert.Single(back)));
        }
    }
}
