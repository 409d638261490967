namespace TC_API
{
    public partial class TC_Entities
    {
        /// <summary>
        /// A new wrapper of the graphic at index i, typed by Utility.toEntity.
        /// </summary>
        public TC_Entity at(int i)
        {
            return Utility.toEntity(tc_object[i], tc_model);
        }
    }
}
