/*
 * Serves user groups over WCF by mapping between repository entities and data contracts with
 * BenutzergruppeTranslator. PerSession instancing gives each client session its own service object
 * and repository, and Single concurrency runs one call at a time on it. Each write stages its
 * change on the repository, then calls CommitChanges.
 */
namespace WCFService
{
/// <summary>
/// (Abstrakte) Basisklasse für BenutzergruppeService.
/// </summary>
[System.ServiceModel.ServiceBehavior(
                                     Name="BenutzergruppeService", // siehe Web.Config
                                     Namespace="urn:Norderio.Sculpture",
                                     InstanceContextMode = 
	System.ServiceModel.InstanceContextMode.PerSession,
                                     ConcurrencyMode = 
	System.ServiceModel.ConcurrencyMode.Single)]
public abstract class BenutzergruppeServiceBase : IBenutzergruppeService
{
	//Instance needed for database access
	protected DataAccess.IBenutzergruppeRepository benutzergruppeRepository = new DataAccess.BenutzergruppeRepository();
	
	//Get all
	public virtual Benutzergruppes GetAll()
	{
		// The base defaults return null or do nothing, and BenutzergruppeService overrides every
		// operation.
		return null;
	}
	
	//Get by ID
	public virtual Benutzergruppe GetById(System.Guid idx)
	{
		// The base returns null; the subclass looks the id up.
		return null;
	}

	//Find by conditions
	public virtual Benutzergruppes Find(string conditionstring)
	{
		return null;
	}
	
	//Insert
	public virtual void Insert(Benutzergruppe benutzergruppe)
	{
		return;
	}
	
	//Update
	public virtual void Update(Benutzergruppe benutzergruppe)
	{
		return;
	}
	
	//Delete
	public virtual void Delete(Benutzergruppe benutzergruppe)
	{
		return;
	}
}

/// <summary>
/// Kapselt (implementiert) BenutzergruppeServiceBase.
/// </summary>
public class BenutzergruppeService : BenutzergruppeServiceBase
{
	public override Benutzergruppes GetAll()
	{
		// The translated List is copied into a Benutzergruppes so the reply uses the collection
		// data contract.
		return new Benutzergruppes(BenutzergruppeTranslator.ToDataContractList(benutzergruppeRepository.GetAll()));
	}

	public override Benutzergruppe GetById(System.Guid idx)
	{
		// The repository must return an entity for idx, since the translator reads its fields
		// directly.
		return BenutzergruppeTranslator.ToDataContract(benutzergruppeRepository.GetById(idx));
	}

	public override Benutzergruppes Find(string conditionstring)
	{
		return new Benutzergruppes(BenutzergruppeTranslator.ToDataContractList(benutzergruppeRepository.Find(conditionstring)));
	}

	public override void Insert(Benutzergruppe benutzergruppe)
	{
		benutzergruppeRepository.Insert(BenutzergruppeTranslator.ToEntity(benutzergruppe));
		benutzergruppeRepository.CommitChanges();
	}

	public override void Update(Benutzergruppe benutzergruppe)
	{
		// Update loads the stored entity by idx and changes only Bezeichnung, so the caller's idx
		// finds the row but never changes it.
		Entities.Benutzergruppe existing = benutzergruppeRepository.GetById(benutzergruppe.idx);
		existing.Bezeichnung = benutzergruppe.Bezeichnung;
		benutzergruppeRepository.Update(existing);
		benutzergruppeRepository.CommitChanges();
	}

	public override void Delete(Benutzergruppe benutzergruppe)
	{
		// Delete also looks up the stored entity by idx, so only the id of the passed group
		// matters.
		benutzergruppeRepository.Delete(benutzergruppeRepository.GetById(benutzergruppe.idx));
		benutzergruppeRepository.CommitChanges();
	}
}
}
