/*
 * Holds an id and a description, both assigned only by the constructor and read-only to callers.
 */
namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class DurationUnit
    {
        public string Id { get; private set; }
        
        public string Description { get; private set; }
        
        public DurationUnit(string id, string description)
        {
            Id = id;
            Description = description;
        }
    }
}
