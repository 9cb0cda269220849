/*
 * Turns one raw message string into a message type and a list of fields. The constructor removes
 * every "ENDMSG", splits on "datasep", parses the first piece as an InGameTypes number and keeps
 * the rest as BodyParts. For example, "14datasep5datasep7ENDMSG" gives Type Spin and BodyParts
 * ["5","7"].
 */
using System;

namespace AssemblyCSharp
{
	public class BodyParser
	{
		/// <summary>
		/// Leaves Type at Nothing (0) and BodyParts null until the properties are set.
		/// </summary>
		public BodyParser()
		{
			
		}

		public BodyParser(string messageBody)
		{
			messageBody = messageBody.Replace("ENDMSG", string.Empty);
			bodyParts = messageBody.Split(stringSeparators, StringSplitOptions.None);

			if (bodyParts.Length > 0)
			{
				// int.Parse throws if the first piece is not a number. A number with no named
				// value is still cast and stored.
				type = (InGameTypes)(int.Parse(bodyParts[0]));
			}

			// Split always returns at least one element, so the new array has zero or more slots.
			// For a single piece, BodyParts is empty.
			string[] newBodyParts = new string[bodyParts.Length-1];
			for (int i = 1; i < bodyParts.Length; i++)
				newBodyParts[i-1] = bodyParts[i];

			bodyParts = newBodyParts;
			
		}


        public enum InGameTypes
        {
            Nothing = 0,
            NewUser = 1,
            NewUserAnnouncement = 2,
            GameStart = 3,
            ApprovalMessage = 7,
            UserLeft = 13,
            Spin = 14,
            SpinAnnouncement = 15,
            SpinFree = 16,
            SpinFreeAnnouncement = 17,
            SpinEnd = 18,
            Bonus = 19,
            BonusAnnouncement = 20,
            BonusRound = 21,
            BonusEnd = 22,
            Bet = 25,
            bettingRound = 28,
            GameEnd = 30,
            NotHaveEnoughCash = 31,
            RenewByIn = 32,
            UserInfo = 33,
            bettingRoundEnd = 34,
            UserChat = 100,
            SocketID = 200,
            MessageCame = 201
        }

		public InGameTypes Type
		{
			get { return type; }
			set { type = value; }
		}
		
		public string[] BodyParts
		{
			get { return bodyParts; }
			set{ bodyParts = value; }
		}
		
		InGameTypes type;
		string[] bodyParts;
		string[] stringSeparators = new string[] { "datasep" };
	}
}
