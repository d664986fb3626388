namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// One member pair of an association: a parent entity's member and the child member that refers
    /// to it, or an entity member and the data contract member it maps to.
    /// </summary>
    public class Relation
    {
        private string _parentEntityName;
        private string _parentMemberName;
        private string _childEntityName;
        private string _childMemberName;

        public Relation(string parentEntityName, string parentMemberName, string childEntityName, string childMemberName)
        {
            _parentEntityName = parentEntityName;
            _parentMemberName = parentMemberName;
            _childEntityName = childEntityName;
            _childMemberName = childMemberName;
        }

        public string ParentEntityName
        {
            get { return _parentEntityName; }
            set { _parentEntityName = value; }
        }

        public string ParentMemberName
        {
            get { return _parentMemberName; }
            set { _parentMemberName = value; }
        }

        public string ChildEntityName
        {
            get { return _childEntityName; }
            set { _childEntityName = value; }
        }

        public string ChildMemberName
        {
            get { return _childMemberName; }
            set { _childMemberName = value; }
        }
    }
}
