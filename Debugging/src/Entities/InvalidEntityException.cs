/*
 * Exception that keeps the offending entity, an error type and a related entity name, and folds
 * all three plus a message into its base message.
 */
namespace Debugging.Entities {
	using System;
	
	public class InvalidEntityException : Exception {
	    private ErrorType _errorType;
	    public ErrorType ErrorType {
		get { return _errorType; }
	    }
	    private string _relatedEntity;
	    public string RelatedEntity {
		get { return _relatedEntity; }
	    }
	    private Entity _entity;
	    public Entity Entity {
		get { return _entity; }
	    }
	    
	    /// <summary>
	    /// entity.ToString() runs while the base message is built, so a null entity throws
	    /// NullReferenceException instead.
	    /// </summary>
	    public InvalidEntityException( Entity entity, ErrorType errorType, string relatedEntity, string message ) : base("Invalid Entity Exception Entity : " + entity.ToString() + Environment.NewLine + " Error Type : " + errorType.ToString() + Environment.NewLine + " Related Entity : " + relatedEntity + " Message : " + message) {
		_entity = entity;
		_errorType = errorType;
		_relatedEntity = relatedEntity;
	    }
	}
}
