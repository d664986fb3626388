/*
 * Exercises the entity base classes of three generated sample libraries in memory. The tests cover
 * creating entities by name through the factory, copying, cloning and comparing Benutzer records,
 * setter notifications and state tracking, and suspending events. Each test builds its own
 * objects; NewBenutzer gives a fresh record with a new Guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xunit;

namespace Sculpture.Tests.Entities
{
    /// <summary>
    /// The entity base classes of the generated sample libraries (Dravivo.Sculpture.Entities, Norderio.Sculpture.DAAB.Entities, Entities), used without a database.
    /// </summary>
    public class EntityTests
    {
        #region Norderio.Sculpture.DAAB.Entities EntityFactory

        [Fact]
        public void EntityFactoryCreatesAnEntityByItsNameInAnyCase()
        {
            // A lower-case name still resolves to EntityBase, and the new entity starts as Added.
            Norderio.Sculpture.DAAB.Entities.EntityBase entity = Norderio.Sculpture.DAAB.Entities.EntityFactory.CreateEntity("entitybase");
            Assert.IsType<Norderio.Sculpture.DAAB.Entities.EntityBase>(entity);
            Assert.Equal(Norderio.Sculpture.DAAB.Entities.EntityState.Added, entity.EntityState);
        }

        [Fact]
        public void EntityFactoryRefusesEmptyAndUnknownNames()
        {
            Assert.Throws<ArgumentException>(() => Norderio.Sculpture.DAAB.Entities.EntityFactory.CreateEntity(""));
            // An unknown name is quoted in the exception message.
            ArgumentException e = Assert.Throws<ArgumentException>(() => Norderio.Sculpture.DAAB.Entities.EntityFactory.CreateEntity("NoSuchEntity"));
            Assert.Contains("'NoSuchEntity' can not be resolved", e.Message);
        }

        #endregion

        #region Entities Benutzer

        private static global::Entities.Benutzer NewBenutzer()
        {
            return global::Entities.Benutzer.CreateBenutzer(Guid.NewGuid(), "P1", "Muster", "Max", "max", "secret");
        }

        [Fact]
        public void BenutzerCopyAndCloneEqualTheOriginalAsNewRecords()
        {
            global::Entities.Benutzer b = NewBenutzer();
            // Copy and Clone give new instances equal to the original, and the copy is Added.
            global::Entities.Benutzer copy = b.Copy();
            global::Entities.Benutzer clone = (global::Entities.Benutzer)b.Clone();

            Assert.NotSame(b, copy);
            Assert.True(b.Equals(copy));
            Assert.True(b.Equals(clone));
            Assert.Equal(global::Entities.EntityState.Added, copy.EntityState);

            // Changing one field breaks equality, so Equals compares values rather than identity.
            copy.Vorname = "Moritz";
            Assert.False(b.Equals(copy));
        }

        [Fact]
        public void BenutzerSetterRaisesEventsAndMarksAnUnchangedRecordChanged()
        {
            global::Entities.Benutzer b = NewBenutzer();
            // Forced to Unchanged so the setter's move to Changed can be seen.
            b.EntityState = global::Entities.EntityState.Unchanged;
            List<string> changed = new List<string>();
            int changing = 0;
            b.PropertyChanged += delegate(object s, PropertyChangedEventArgs e) { changed.Add(e.PropertyName); };
            b.PropertyChanging += delegate(object s, PropertyChangingEventArgs e) { changing++; };

            // Assigning the value already held raises nothing and keeps the state.
            b.Name = "Muster";
            Assert.Empty(changed);
            Assert.Equal(global::Entities.EntityState.Unchanged, b.EntityState);

            // A real change raises one PropertyChanging and one PropertyChanged for Name.
            b.Name = "Meier";
            Assert.Equal(new string[] { "Name" }, changed);
            Assert.Equal(1, changing);
            Assert.Equal(global::Entities.EntityState.Changed, b.EntityState);

            // While suspended, the value is still stored but no event is raised.
            b.SuspendEntityEvents = true;
            b.Login = "meier";
            Assert.Single(changed);
            Assert.Equal("meier", b.Login);
        }

        [Fact]
        public void CopyingALinkRecordLeavesItsMembersWithIt()
        {
            global::Entities.Benutzer b = NewBenutzer();
            global::Entities.BezBenutzerGruppe gruppe = global::Entities.BezBenutzerGruppe.CreateBezBenutzerGruppe(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            gruppe.Benutzers.Add(b);
            global::Entities.BezBenutzerRecht recht = global::Entities.BezBenutzerRecht.CreateBezBenutzerRecht(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            recht.Benutzers.Add(b);
            global::Entities.BezGruppeRecht gruppeRecht = global::Entities.BezGruppeRecht.CreateBezGruppeRecht(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            global::Entities.Benutzergruppe g = global::Entities.Benutzergruppe.CreateBenutzergruppe(Guid.NewGuid(), "Admins");
            gruppeRecht.Benutzergruppes.Add(g);

            // Each copy holds one linked record, while the originals keep theirs and the back
            // references still point to the original link records.
            Assert.Single(gruppe.Copy().Benutzers);
            Assert.Single(recht.Copy().Benutzers);
            Assert.Single(gruppeRecht.Copy().Benutzergruppes);
            Assert.Same(b, Assert.Single(gruppe.Benutzers));
            Assert.Same(b, Assert.Single(recht.Benutzers));
            Assert.Same(gruppe, b.BezBenutzerGruppe);
            Assert.Same(recht, b.BenutzerRecht);
            Assert.Same(gruppeRecht, Assert.Single(gruppeRecht.Benutzergruppes).BezGruppeRecht);
        }

        #endregion

        #region Dravivo.Sculpture.Entities Entity

        /// <summary>
        /// Exposes the protected OnPropertyChanged so the test can raise events directly.
        /// </summary>
        private class Probe : Dravivo.Sculpture.Entities.Entity
        {
            public void Raise(string name) { OnPropertyChanged(name); }
        }

        [Fact]
        public void DravivoEntityStartsAddedAndSuspendMutesItsEvents()
        {
            Probe p = new Probe();
            Assert.Equal(Dravivo.Sculpture.Entities.EntityState.Added, p.EntityState);
            Assert.False(p.HasDataChanged());

            List<string> seen = new List<string>();
            p.PropertyChanged += delegate(object s, PropertyChangedEventArgs e) { seen.Add(e.PropertyName); };
            p.Raise("A");
            // B is raised while suspended, so only A is seen.
            p.SuspendEntityEvents = true;
            p.Raise("B");
            Assert.Equal(new string[] { "A" }, seen);
        }

        #endregion
    }
}
