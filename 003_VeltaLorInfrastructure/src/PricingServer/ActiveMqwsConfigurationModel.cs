namespace VeltaLor.Infrastructure.PricingServer
{
    /// <summary>
    /// One ActiveMQ broker address; ToString gives its URI, e.g. tcp://127.0.0.1:61616 (protocol "T" is tcp).
    /// </summary>
    public class ActiveMqwsConfigurationModel
    {
        public string Ip { get; set; }

        public string Port { get; set; }

        public string Protocol { get; set; }

        public int ConfigurationIndex { get; set; }

        public override string ToString()
        {
            string scheme = string.Equals(Protocol, "T", System.StringComparison.OrdinalIgnoreCase) ? "tcp" : Protocol;
            return scheme + "://" + Ip + ":" + Port;
        }
    }
}
