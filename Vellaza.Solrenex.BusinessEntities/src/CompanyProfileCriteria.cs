   
 /*
  * Adds nothing to CompanyProfile; the constructor only chains to the base one.
  */
 namespace Vellaza.Solrenex.BusinessEntities
 {
     public class CompanyProfileCriteria : CompanyProfile
     {
         public CompanyProfileCriteria()
             : base()
         {
         }
     }
 }
