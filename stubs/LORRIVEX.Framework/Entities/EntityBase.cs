namespace LORRIVEX.Framework.Entities
{
    /// <summary>
    /// An entity identified by its record id.
    /// </summary>
    public abstract class EntityBase<TKey>
    {
        public TKey RecordId { get; set; }
    }
}
