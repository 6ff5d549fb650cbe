using System;

namespace TelnoRa
{
    /// <summary>
    /// Classe permettant de définir une adresse sur le réseau de terminaux de vote. Une adresse est composée d'une localisation
    /// et d'une valeur spécifique au type e vote utilisé.
    /// </summary>
    [Serializable()]
    public class Address : ICloneable
    {
        /// <summary>
        /// Localisation par défaut
        /// </summary>
        public static string DEFAULT_LOCATION = "LOCAL";
        /// <summary>
        /// Valeur affectée à une adresse invalidée
        /// </summary>
        public static string UNASSIGNED_VALUE = "0";

        //Champs d'instance
        public AddressType AddressType;
        /// <summary>
        /// Location and Value alone decide equality in operator ==; AddressType is not compared.
        /// </summary>
        public string Location;
        public string Value;

        /// <summary>
        /// Le Constructeur
        /// </summary>
        /// <param name="type">Type de système de vote associé à l'adresse</param>
        /// <param name="location">Localisation de la base associée à l'adresse</param> 
        /// <param name="displayAddress">Représentation en chaine de caractères de l'adresse. Optionnel. Utiliser la méthode
        /// Display() pour obtenir la représentation en chaîne de caractères.</param>
        public Address(AddressType type, string location, string displayAddress = null)
        {
            // Without displayAddress, Value gets the per-type default; an AddressType missing from
            // the switch leaves Value null.
            this.AddressType = type;
            this.Location = location;

            if (displayAddress == null)
            {
                switch (this.AddressType)
                {
                    case AddressType.TELNORA:
                        this.Value = "1";
                        break;
                    case AddressType.SUNVOTE:
                    case AddressType.SUNVOTEW52:
                    case AddressType.HM6000:
                        this.Value = "1";
                        break;
                    case AddressType.TCP:
                        this.Value = "192.168.0.100";
                        break;
                }
            }
            else
            {
                switch (this.AddressType)
                {
                    case AddressType.TELNORA:
                        // A TELNORA "high:low" pair is packed as high << 16 plus low, for example
                        // "2:5" gives 131077. Any other form is stored as given.
                        string[] list = displayAddress.Split(':');
                        if (list.Length == 2)
                        {
                            this.Value = ((Convert.ToInt32(list[0]) << 16) + Convert.ToInt32(list[1])).ToString();
                        }
                        else
                        {
                            this.Value = displayAddress;
                            
                        }
                        break;
                    case AddressType.SUNVOTE:
                    case AddressType.SUNVOTEW52:
                    case AddressType.HM6000:
                        this.Value = displayAddress;
                        break;
                    case AddressType.TCP:
                        // TCP addresses keep displayAddress as given.
                        this.Value = displayAddress;
                        break;
                }
            }
        }

        /// <summary>
        /// Clonage simple d'adresse. Toutes les données de l'original sont reprises en l'état.
        /// </summary>
        public object Clone()
        {
            // Shallow copy; all fields are strings or enums, so the clone does not share anything
            // it can change.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Affichage de l'adresse
        /// </summary>
        public string Display()
        {
            switch (this.AddressType)
            {
                case AddressType.SUNVOTE:
                case AddressType.SUNVOTEW52:
                case AddressType.HM6000:
                    return this.Value;
                case AddressType.TELNORA:
                    // Reverse of the constructor's packing: 131077 is shown as "2:5".
                    return ((Convert.ToInt32(this.Value) & 0xFFFF0000) >> 16).ToString() + ":" +
                        (Convert.ToInt32(this.Value) & 0xFFFF).ToString();
                default:
                    return this.Value;
            }
        }

        /// <summary>
        /// Marquer une adresse comme non affectée
        /// </summary>
        public void Invalidate()
        {
            this.Value = Address.UNASSIGNED_VALUE;
        }

        /// <summary>
        /// Le test pour savoir si l'adresse est une adresse de diffusion
        /// </summary>
        public bool IsBroadcast()
        {
            switch (this.AddressType)
            {
                case AddressType.TELNORA:
                    // For TELNORA the value 65535 counts as broadcast, which is shown as
                    // "0:65535".
                    return Convert.ToInt32(this.Value) == 0xFFFF;
                case AddressType.SUNVOTE:
                case AddressType.SUNVOTEW52:
                case AddressType.HM6000:
                    return this.Value == "0";
                case AddressType.TCP:
                    return this.Value == "192.168.0.255";
                default:
                    return this.Value == "0";
            }
        }

        /// <summary>
        /// Produces "TYPE:Location:Value"; Read expects exactly three parts, so a Location
        /// containing ':' will not read back.
        /// </summary>
        public string Write()
        {

            string type = "";
            switch(AddressType)
            {
                case AddressType.TELNORA:                    
                    type = "TELNORA";
                    break;
                default:                    
                    type = "SUNVOTE";
                    break;
                case AddressType.SUNVOTEW52:
                    type = "SUNVOTEW52";
                    break;
                case AddressType.TCP:
                    type = "TCP";
                    break;
                case AddressType.HM6000:
                    type = "HM6000";
                    break;
            }
            return type + ":" + Location + ":" + Value;
        }

        static public Address Read(string address)
        {
            // Any string that does not split into exactly three parts is taken as a SUNVOTE value
            // at the default location.
            string[] list = address.Split(':');
            if (list.Length == 3)
            {
                AddressType type;
                switch(list[0])
                {
                    default:
                    case "SUNVOTE":
                        type = AddressType.SUNVOTE;
                        break;
                    case "SUNVOTEW52":
                        type = AddressType.SUNVOTEW52;
                        break;
                    case "TCP":
                        type = AddressType.TCP;
                        break;
                    case "HM6000":
                        type = AddressType.HM6000;
                        break;
                    case "TELNORA":
                        type = AddressType.TELNORA;
                        break;
                }

                // The stored Value goes back through the constructor, so a TELNORA value is
                // parsed again as display text.
                return new Address(type, list[1], list[2]);

            }
            else
            {
                return new Address(AddressType.SUNVOTE, Address.DEFAULT_LOCATION, address);
            }
        
        }

        /// <summary>
        /// Operateur de comparaison (adresses identiques)
        /// </summary>
        public static bool operator == (Address a, Address b)
        {
            // The object casts call reference equality and keep this operator from calling itself.
            if ((object)a == null)
                return (object)b == null;
            if ((object)b == null)
                return (object)a == null;

            return ((a.Location == b.Location) && (a.Value == b.Value));
        }

        /// <summary>
        /// Operateur de comparaison (adresses differentes)
        /// </summary>
        public static bool operator != (Address a, Address b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Operateur de comparaison (inferieur)
        /// </summary>
        public static bool operator < (Address a, Address b)
        {
            // The comparison converts Value to an integer, so it throws FormatException for
            // non-numeric values such as TCP addresses.
            switch (a.AddressType)
            {
                case AddressType.TELNORA:
                case AddressType.SUNVOTE:
                case AddressType.SUNVOTEW52:
                case AddressType.HM6000:
                default:
                    return (Convert.ToInt32(a.Value) < Convert.ToInt32(b.Value));
            }
        }

        /// <summary>
        /// Operateur de comparaison (superieur)
        /// </summary>
        public static bool operator > (Address a, Address b)
        {
            switch (a.AddressType)
            {
                case AddressType.TELNORA:
                case AddressType.SUNVOTE:
                case AddressType.SUNVOTEW52:
                case AddressType.HM6000:
                default:
                    return (Convert.ToInt32(a.Value) > Convert.ToInt32(b.Value));

            }
        }

        /// <summary>
        /// Operateur de comparaison (superieur ou égal)
        /// </summary>
        public static bool operator >= (Address a, Address b)
        {
            // Defined as the negation of <, so the result is as precise as operator <.
            return !(a < b);
        }

        /// <summary>
        /// Operateur de comparaison (inferieur ou égal)
        /// </summary>
        public static bool operator <= (Address a, Address b)
        {
            return !(a > b);
        }

        /// <summary>
        /// Operateur d'incrémentation d'adresse
        /// </summary>
        public static Address operator ++ (Address a)
        {
            // The copy is rebuilt from the display form, so a TELNORA value goes through the
            // unpack and pack steps before it is incremented.
            Address result = new Address(a.AddressType, a.Location, a.Display());
            switch (a.AddressType)
            {
                case AddressType.TELNORA:
                case AddressType.SUNVOTE:
                case AddressType.SUNVOTEW52:
                case AddressType.HM6000:
                default:
                    // The increment applies to the packed number, so 0:65535 plus one becomes 1:0.
                    result.Value = (Convert.ToInt32(result.Value) + 1).ToString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Operateur de decrementation d'adresse
        /// </summary>
        public static Address operator -- (Address a)
        {
            Address result = new Address(a.AddressType, a.Location, a.Display());
            switch (a.AddressType)
            {
                case AddressType.TELNORA:
                case AddressType.SUNVOTE:
                case AddressType.SUNVOTEW52:
                case AddressType.HM6000:
                default:
                    result.Value = (Convert.ToInt32(result.Value) - 1).ToString();
                    break;
            }


            return result;
        } 

        public override bool Equals(object o)
        {
            return this == (o as Address);
        }
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Construction d'une adresse aléatoire
        /// </summary>
        public static Address GenerateRandom(AddressType type)
        {
            switch (type)
            {
                case AddressType.TELNORA:                    
                default:
                    // A "random" address is always the default address for its type at the default
                    // location.
                    return new Address(type, DEFAULT_LOCATION, null);
            }
        }

    }
}
