/*
 * Carries the port setting passed to a base's Open method.
 */
namespace TelnoRa
{
    public class DeviceOptions
    {
        private string m_port;

        public string Port
        {
            get => m_port;
            set => m_port = value;
        }
    }
}
