// Stand-in for the licence-registration libraries: it always refuses (not registered, no company name, no connection string).
namespace WebRegister
{
    public class Register
    {
        public static Register Instence { get; } = new Register();
        public bool IsRegister => false;
        public string Dwmch => "";
        public string ConnectString => "";
    }
}

namespace WebRegisterZDQD
{
    public class Register : WebRegister.Register { }
}

namespace WebRegisterNewZDQD
{
    public class Register : WebRegister.Register { }
}

namespace WebRegisterNewSDQD
{
    public class Register : WebRegister.Register { }
}
