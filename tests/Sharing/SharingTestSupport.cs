using System;
using System.Collections.Generic;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Server.Stub;
using Lorneno.Tests.Online;
using LornenoShare = Lorneno.Client.Base.LornenoShare;
using LornenoShareMember = Lorneno.Client.Base.LornenoShareMember;
using ShareType = Lorneno.Client.Base.ShareType;

namespace Lorneno.Tests.Sharing
{
    static class SharingSupport
    {
        /// <summary>
        /// The stand-in with the client's publishing and collaboration connections pointed at it
        /// and its account signed in, as Config.xml keeps it after the sign-in.
        /// </summary>
        public static StandIn Start()
        {
            // The managers complete on the thread that began a call when it has a synchronization
            // context; the tests wait for them on theirs, so they begin calls without one.
            SynchronizationContext.SetSynchronizationContext(null);
            StandIn server = new StandIn();
            string site = "http://127.0.0.1:" + server.Port + "/LornenoServer/";
            ConfigurationManager config = ConfigurationManager.CreateConfiguration();
            ConfigWebConnection[] connections = config.GetWebConnectionConfiguration();
            foreach (ConfigWebConnection connection in connections)
                if (connection.Name == "CollaborationServiceAddress")
                    connection.ServiceAddress = site + "collaboration.asmx";
            // The agent adds the publishing connection from its settings.
            config.SetWebConnectionConfiguration(new List<ConfigWebConnection>(connections)
            {
                new ConfigWebConnection { Name = "PublishingServiceAddress", ServiceAddress = site + "publishing.asmx" }
            }.ToArray());
            Member member = server.SignIn();
            ConfigMemberShip memberShip = config.GetMemberShipConfiguration();
            memberShip.MemberID = member.MemberID;
            memberShip.LoginID = member.LoginID;
            memberShip.Password = Storage.HashPassword(StandIn.Password);
            config.SetMemberShipConfiguration(memberShip);
            return server;
        }

        /// <summary>Begins a call and waits up to 60 s for the event that ends it.</summary>
        public static T Await<T>(Action<Action<T>> subscribe, Action begin)
        {
            T value = default(T);
            ManualResetEvent done = new ManualResetEvent(false);
            subscribe(v => { value = v; done.Set(); });
            begin();
            if (!done.WaitOne(60000))
                throw new TimeoutException("The manager raised no event.");
            return value;
        }

        public static ShareOperationEventArgs Shares(CollaborationServiceManager manager, Action begin)
        {
            return Await<ShareOperationEventArgs>(h => manager.ShareOperationCompleted += new CollaborationServiceManager.ShareOperationHandler(h), begin);
        }

        public static LornenoShareMember Initiator(StandIn server)
        {
            return new LornenoShareMember { LornenoShareMemberID = server.MemberID, EmailID = server.Login, Name = "Ann", SecurityDescriptor = "111-111-111" };
        }

        public static LornenoShare NewShare(StandIn server, string name, ShareType type)
        {
            return new LornenoShare { LornenoShareID = Guid.NewGuid().ToString(), Name = name, Description = "about " + name, Type = type, CreationDate = DateTime.UtcNow, IsActive = true, ModeratorID = server.MemberID, ValidityPeriod = 7, Password = "" };
        }

        public static LornenoShareMember Address(string email)
        {
            return new LornenoShareMember { LornenoShareMemberID = "", EmailID = email, Name = email.Split('@')[0] };
        }
    }
}
