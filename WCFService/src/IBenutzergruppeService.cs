namespace WCFService
{
[System.ServiceModel.ServiceContract(
	Namespace="urn:Norderio.Sculpture")
	]
public interface IBenutzergruppeService
{
	/// <summary>
	/// Has no fault contract, so errors here are not sent as DbException faults.
	/// </summary>
	[System.ServiceModel.OperationContract]
	Benutzergruppes GetAll();
		
	/// <summary>
	/// Takes no id parameter, unlike the Recht contract, so the implementation has no key to look
	/// up.
	/// </summary>
	[System.ServiceModel.OperationContract]
	Benutzergruppe GetById();
	
	[System.ServiceModel.OperationContract]
	Benutzergruppes Find(string conditionstring);

	/// <summary>
	/// Only the write operations declare DbException as a typed fault.
	/// </summary>
	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Insert(Benutzergruppe benutzergruppe);

	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Update(Benutzergruppe benutzergruppe);
	
	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Delete(Benutzergruppe benutzergruppe);
}
}
