namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// This class contains an id (the node of the GUID, possibly not similar to the Citrix GUID) and its friendly name.
    /// </summary>
    public class SelectedEnvironment
    {
        /// <summary>
        /// ServerSession that can be owned by a SelectedEnvironment. 
        /// </summary>
        public ServerSession Session { get; set; }

        /// <summary>
        /// Constructor that creates a SelectedEnvironment with a single server session.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="userUri"></param>
        public SelectedEnvironment(string id, string name, string userUri) : this(new SingleServerSession(userUri, id))
        {
            // These run after the chained constructor, so Id and Name are set only on this path.
            this.Id = id;
            this.Name = name;
        }

        /// <summary>
        /// Constructor that creates a SelectedEnvironment with the given serversession.
        /// </summary>
        /// <param name="session"></param>
        public SelectedEnvironment(ServerSession session)
        {
            // Id and Name stay null when this constructor is used, and ToString then prints "[,
            // ]".
            Session = session;
        }

        /// <summary>
        /// Gets the id of the environment.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the name of the environment.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Returns a debug representation of this SelectedEnvironment.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "[" + Id + ", " + Name + "]";
        }
    }
}
