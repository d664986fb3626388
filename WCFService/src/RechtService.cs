/*
 * Serves rights over WCF the same way as the user group service, mapping entities and contracts
 * through RechtTranslator, with one repository per session and one call at a time.
 */
namespace WCFService
{
/// <summary>
/// (Abstrakte) Basisklasse für RechtService.
/// </summary>
[System.ServiceModel.ServiceBehavior(
                                     Name="RechtService", // siehe Web.Config
                                     Namespace="urn:Norderio.Sculpture",
                                     InstanceContextMode = 
	System.ServiceModel.InstanceContextMode.PerSession,
                                     ConcurrencyMode = 
	System.ServiceModel.ConcurrencyMode.Single)]
public abstract class RechtServiceBase : IRechtService
{
	//Instance needed for database access
	protected DataAccess.IRechtRepository rechtRepository = new DataAccess.RechtRepository();
	
	//Get all
	public virtual Rechts GetAll()
	{
		// The base defaults give null or nothing, and RechtService replaces each of them.
		return null;
	}
	
	//Get by ID
	public virtual Recht GetById(System.Guid idx)
	{
		return null;
	}

	//Find by conditions
	public virtual Rechts Find(string conditionstring)
	{
		return null;
	}
	
	//Insert
	public virtual void Insert(Recht recht)
	{
		return;
	}
	
	//Update
	public virtual void Update(Recht recht)
	{
		return;
	}
	
	//Delete
	public virtual void Delete(Recht recht)
	{
		return;
	}
}

/// <summary>
/// Kapselt (implementiert) RechtServiceBase.
/// </summary>
public class RechtService : RechtServiceBase
{
	public override Rechts GetAll()
	{
		// Reads wrap the translated list in Rechts, which carries the collection data contract.
		return new Rechts(RechtTranslator.ToDataContractList(rechtRepository.GetAll()));
	}

	public override Recht GetById(System.Guid idx)
	{
		return RechtTranslator.ToDataContract(rechtRepository.GetById(idx));
	}

	public override Rechts Find(string conditionstring)
	{
		return new Rechts(RechtTranslator.ToDataContractList(rechtRepository.Find(conditionstring)));
	}

	public override void Insert(Recht recht)
	{
		rechtRepository.Insert(RechtTranslator.ToEntity(recht));
		rechtRepository.CommitChanges();
	}

	public override void Update(Recht recht)
	{
		// The stored row is found by idx and takes Bezeichnung and the three flags lesen,
		// schreiben and löschen, while its idx stays as stored.
		Entities.Recht existing = rechtRepository.GetById(recht.idx);
		existing.Bezeichnung = recht.Bezeichnung;
		existing.lesen = recht.lesen;
		existing.schreiben = recht.schreiben;
		existing.löschen = recht.löschen;
		rechtRepository.Update(existing);
		// CommitChanges comes after Update in the same call, as in Insert and Delete.
		rechtRepository.CommitChanges();
	}

	public override void Delete(Recht recht)
	{
		// Only recht.idx is used, and Delete receives the entity the repository returns for that
		// id.
		rechtRepository.Delete(rechtRepository.GetById(recht.idx));
		rechtRepository.CommitChanges();
	}
}
}
