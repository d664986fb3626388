using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
    public static class RelationBuilder
    {
        /// <summary>
        /// Determines if a <paramref name="candidate"/> model element can identified as an
        /// accpetable source or target in relation to a relationship connector.
        /// </summary>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            if (candidate == null)
            {
                return false;
            }
            else if (candidate is Entity)
            {
                // Managed entities qualify only when they are tables; any other Entity is always
                // accepted.
                if (candidate is ManagedEntity)
                {
                    if (((ManagedEntity)candidate).EntityType != ManagedEntityType.Table)
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Determines if a <paramref name="candidate"/> model element can identified as an
        /// accpetable source or target in relation to a relationship connector.
        /// </summary>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            if (candidate == null)
            {
                return false;
            }
            else if (candidate is Entity)
            {
                // Uses the same rule as CanAcceptSource, so either end accepts the same kinds of
                // elements.
                if (candidate is ManagedEntity)
                {
                    if (((ManagedEntity)candidate).EntityType != ManagedEntityType.Table)
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Determines if a combination of <paramref name="candidateSource"/> and <paramref name="candidateTarget"/> model elements can be identified
        /// as accpetable source and terget in relation to a relationship connector.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="candidateSource"/> cannot be null.</exception>
        /// <returns>True if both parameters can be accepted in relation to a relationship.</returns>
        public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
        {

            bool canAcceptSource;

            // A missing source with a present target is treated as a caller error, while both
            // missing simply means "not acceptable".
            if (candidateSource == null)
            {
                if (candidateTarget != null)
                {
                    throw new ArgumentNullException("candidateSource");
                }
                else
                {
                    return false;
                }
            }

            canAcceptSource = CanAcceptSource(candidateSource);

            // With no target yet, as while a connector is still being dragged, only the source is
            // judged.
            if (!canAcceptSource || candidateTarget == null)
            {
                return canAcceptSource;
            }

            if (candidateSource is SimpleEntity)
            {
                if (candidateTarget is SimpleEntity)
                {
                    Entity sourceEntity = (Entity)candidateSource;
                    Entity targetEntity = (Entity)candidateTarget; 

                    // Only one relation is allowed in the source-to-target direction; the reverse
                    // direction is checked separately.
                    if (targetEntity != null && sourceEntity != null && Relation.GetLinks(sourceEntity, targetEntity).Count > 0)
                        return false;

                    // Otherwise, we are going to accept both.
                    return true;
                }
            }

            if (candidateSource is ManagedEntity)
            {
                if (candidateTarget is ManagedEntity)
                {
                    // The target must be a table; a simple source paired with a managed target, or
                    // the reverse, falls through to false.
                    if (((ManagedEntity)candidateTarget).EntityType != ManagedEntityType.Table)
                        return false;

                    Entity sourceEntity = (Entity)candidateSource;
                    Entity targetEntity = (Entity)candidateTarget;

                    // Only allow a single relationship between two entities.
                    if (targetEntity != null && sourceEntity != null && Relation.GetLinks(sourceEntity, targetEntity).Count > 0)
                        return false;

                    // Otherwise, we are going to accept both.
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Connects the <paramref name="source"/> element to the <paramref name="target"/> element by forming a
        /// relationship in the store.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> cannot be null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> cannot be null.</exception>
        /// <returns>The new <see cref="ElementLink"/> when a connection can be made.</returns>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            // parameter validation

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // A refused pair, such as a duplicate relation or a non-table target, falls to the
            // throw below.
            if (CanAcceptSourceAndTarget(source, target))
            {
                if (source is Entity)
                {
                    if (target is Entity)
                    {
                        Entity sourceEntity = (Entity)source;
                        Entity targetEntity = (Entity)target;

                        // The link is created before the nested transaction and inside the
                        // caller's transaction.
                        ElementLink link = new Relation(sourceEntity, targetEntity);

                        // For new links with a Name attribute, call SetUniqeName to generate
                        // a suitably unique name. This could happen through an extension
                        // UniqueNameAssigner, but we want it handled regardless. This is
                        // required if a model has attribute name constraints
                        if (DomainClassInfo.HasNameProperty(link))
                        {
                            DomainClassInfo.SetUniqueName(link);
                        }

                        // SuspendRelationBuilder lets bulk operations such as loading add links
                        // without creating members twice.
                        if (!sourceEntity.Model.SuspendRelationBuilder && sourceEntity is ManagedEntity && targetEntity is ManagedEntity)
                        {
                            // Create the matching foreign key and query.
                            Transaction modelTransaction = targetEntity.Store.TransactionManager.BeginTransaction();
                            try
                            {
                                // One foreign-key member is added per primary key; a source key Id
                                // on entity Order becomes member OrderId with foreign key
                                // "Order:Id".
                                foreach (ManagedMember member in ((ManagedEntity)sourceEntity).Members)
                                {
                                    if (!member.PrimaryKey)
                                        continue;

                                    ManagedMember newMember = target.Store.ElementFactory.CreateElement(ManagedMember.DomainClassId) as ManagedMember;
                                    newMember.Type = member.Type;
                                    newMember.Name = sourceEntity.Name + member.Name;
                                    newMember.ForeignKey = sourceEntity.Name + ":" + member.Name;

                                    ((ManagedEntity)target).Members.Add(newMember);
                                }

                                // A single GetBy<Source> query is added, for example GetByOrder,
                                // even when the source has no primary keys.
                                StandardMethod query = target.Store.ElementFactory.CreateElement(StandardMethod.DomainClassId) as StandardMethod;
                                query.Generate = true;
                                query.Type = "GetBy" + sourceEntity.Name;
                                query.Name = "GetBy" + sourceEntity.Name;
                                query.QueryType = sourceEntity.Model.DefaultQueryType;

                                ((ManagedEntity)target).StandardMethods.Add(query);

                                // Without Commit, disposing the transaction in finally rolls back
                                // the members and the query while the link stays.
                                modelTransaction.Commit();
                            }
                            finally
                            {
                                if (modelTransaction != null)
                                    modelTransaction.Dispose();
                            }
                        }

                        return link;
                    }
                }

            }

            System.Diagnostics.Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
            throw new InvalidOperationException();
        }
    }
}
