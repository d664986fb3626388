namespace Norderio.Sculpture.DAAB.Entities
{
    using System;

    /// <summary>
    /// Thrown when an Entity with invalid data is being saved to the database.
    /// </summary>
    public class InvalidEntityException : Exception
    {
        /// <summary>
        /// Private property bag
        /// </summary>
        private ErrorType _errorType;
        /// <summary>
        /// Private property bag
        /// </summary>
        private string _relatedEntity;
        /// <summary>
        /// Private property bag
        /// </summary>
        private EntityBase _entity;

        /// <summary>
        /// Defines the type of error that occured in the DB
        /// </summary>
        public ErrorType ErrorType
        {
            get { return _errorType; }
        }

        /// <summary>
        /// Name of the related entity involved in the error
        /// </summary>
        public string RelatedEntity
        {
            get { return _relatedEntity; }
        }

        /// <summary>
        /// Holds the business entity that incorrectly being processed
        /// </summary>
        public EntityBase Entity
        {
            get { return _entity; }
        }

        /// <summary>
        /// entity must not be null: its ToString is called while building the base message, before
        /// any field is set.
        /// </summary>
        public InvalidEntityException (EntityBase entity, ErrorType errorType, String relatedEntity, String message)
            : base ("Invalid Entity Exception Entity : " + entity.ToString () + Environment.NewLine + " Error Type : " + errorType + Environment.NewLine + " Related Entity : " + relatedEntity + " Message : " + message)
        {
            // The message argument survives only inside the Message text; no property keeps it
            // separately.
            _entity = entity;
            _errorType = errorType;
            // When built by ExceptionHelper, this is empty except for foreign-key violations.
            _relatedEntity = relatedEntity;
        }

    }
}
