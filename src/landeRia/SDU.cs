/*
 * Holds an input prompt as a subject, verb, action and expected response code, read back through
 * four getters. The parameterless constructor leaves the strings null and the expected response 0.
 */
namespace landeRia
{
	using System;

	/// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/*'/>
    sealed class SDU : ICloneable
    {
        /// <summary>
        /// These fields are set only by the four-argument constructor; no setter exists, so a
        /// prompt never changes after it is built.
        /// </summary>
        string	subject;
        string	verb;
        string	action;
        int			expectedResponse	= 0;

        public SDU()
        {
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/Constructor[@id="InputPrompt(String subject, String verb, String action, int expectedResponse)"]/*'/>
        public SDU(string subject, string verb, string action, int expectedResponse)
        {
            this.subject = subject;
            this.verb = verb;
            this.action = action;
            this.expectedResponse = expectedResponse;
        }	

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/Method[@id="clone()"]/*'/>
        public object Clone()
        {
            // A shallow copy is enough here because the fields are strings and an int.
            return this.MemberwiseClone();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/Method[@id="getPromptSubject()"]/*'/>
        public string XI()
        { 
            return this.subject;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/Method[@id="getPromptVerb()"]/*'/>
        public string XB()
        {
	        return this.verb; 
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/Method[@id="getPromptAction()"]/*'/>
        public string XX()
        {
	        return this.action;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="InputPrompt"]/Method[@id="getExpectedResponse()"]/*'/>
        public int Xv()
        { 
            return this.expectedResponse;	
        }
    }
}
