using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
    // Covers the connector relationships drawn as BinaryLinkShape: translator, comment,
    // association and service dependency links. The same priority value is used on every
    // registration.
    [RuleOn(typeof(EntityDataContractTranslator),
           FireTime = TimeToFire.LocalCommit,
           Priority = 300100,
           InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
    [RuleOn(typeof(CommentLink),
        FireTime = TimeToFire.LocalCommit,
        Priority = 300100,
        InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations

    [RuleOn(typeof(Association),
        FireTime = TimeToFire.LocalCommit,
        Priority = 300100,
        InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
    [RuleOn(typeof(EntityServiceDependency),
        FireTime = TimeToFire.LocalCommit,
        Priority = 300100,
        InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations

    #region ConnectorRolePlayerChanged
    internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
    {

        /// <summary>
        /// When either end of a connector relationship is re-pointed, every link shape presenting
        /// it is re-attached to the matching node shapes. If it cannot be re-attached, it is
        /// deleted.
        /// </summary>
        public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // A single model link may be presented on several diagrams. Each presentation is
            // handled separately.
            System.Collections.ObjectModel.ReadOnlyCollection<PresentationViewsSubject> subjects = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
            foreach (PresentationViewsSubject viewSubject in subjects)
            {
                BinaryLinkShape link = viewSubject.Presentation as BinaryLinkShape;
                if (link != null)
                {
                    // Only shapes on a SculptureDiagram are processed, because that class supplies
                    // GetSourceAndTargetForConnector.
                    SculptureDiagram diagram = link.Diagram as SculptureDiagram;
                    if (diagram != null)
                    {
                        // A null new role player means the end was cleared, so the connector has
                        // nothing to attach to.
                        if (e.NewRolePlayer != null)
                        {
                            NodeShape source;
                            NodeShape target;
                            // Either out value may come back null when the end element has no
                            // shape on this diagram. Both are checked before use.
                            diagram.GetSourceAndTargetForConnector(link, out source, out target);

                            // the affected model element has found its way onto the affected
                            // view of the diagram. We will now invoke the DSL's diagram fixup
                            // code, which finds all direct connections between the corresponding
                            // shapes on the diagram surface, and draws a link for each of these
                            // model connections

                            if ((source != null) && (target != null))
                            {
                                // are the two ends still already connected to each other?
                                if (!Object.Equals(source, ((BinaryLinkShapeBase)link).FromShape))
                                {
                                    // the two ends are still not connected
                                    // now, based on this new info, draw link & connect it to the ends

                                    ((BinaryLinkShapeBase)link).FromShape = source;
                                }
                                // Each end is compared and set on its own, so only the end that
                                // actually changed is reassigned.
                                if (!Object.Equals(((BinaryLinkShapeBase)link).ToShape, target))
                                {
                                    // the two ends are still not connected
                                    // now, based on this new info, draw link & connect it to the ends

                                    ((BinaryLinkShapeBase)link).ToShape = target;
                                }
                            }
                            else
                            {
                                // we can't find shapes to connect to.
                                // either no affected model element has found its way into the view
                                // or only one has found its way into the view
                                // no further action required
                                link.Delete();
                            }
                        }
                        else
                        {
                            // Deleting the shape removes only the presentation. The model link is
                            // left untouched.
                            link.Delete();
                        }
                    }
                }
            }
        }
    }
    #endregion ConnectorRolePlayerChanged

}
