/*
 * Declares the WCF operations for user groups, three reads and three writes, in the same XML
 * namespace as the data contracts.
 */
namespace WCFService
{
[System.ServiceModel.ServiceContract(
	Namespace="urn:Norderio.Sculpture")
	]
public interface IBenutzergruppeService
{
	[System.ServiceModel.OperationContract]
	Benutzergruppes GetAll();
		
	/// <summary>
	/// Takes the id of the group to look up, as the Recht contract does.
	/// </summary>
	[System.ServiceModel.OperationContract]
	Benutzergruppe GetById(System.Guid idx);
	
	/// <summary>
	/// The implementing service passes conditionstring unchanged to the repository's Find.
	/// </summary>
	[System.ServiceModel.OperationContract]
	Benutzergruppes Find(string conditionstring);

	/// <summary>
	/// Only the write operations declare DbException as a typed fault the client may receive.
	/// </summary>
	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Insert(Benutzergruppe benutzergruppe);

	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Update(Benutzergruppe benutzergruppe);
	
	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Delete(Benutzergruppe benutzergruppe);
}
}
