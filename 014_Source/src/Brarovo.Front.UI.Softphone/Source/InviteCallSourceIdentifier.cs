using Ozeki.VoIP;

namespace Brarovo.Softphone
{
    // BUG #37930 Неоднозначный идентификатор для мобильных телефонов. Костылиируем логику опознавания.
    sealed class InviteCallSourceIdentifier : ISourceIdentifier
    {
        public bool Identify(SIPUAInstanceInfo instanceInfo, SIPRequestInfo info)
        {
            return instanceInfo.Contact.ContactCompare(info.RequestURI)
                   || info.RequestURI.GetParam("rinstance") == null // отсутствует инстанс в идентификаторе
                   && instanceInfo.Contact.UserName == info.RequestURI.UserName; // совпадает имя
        }
    }
}
