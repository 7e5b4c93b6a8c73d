/*
 * Holds one person's ID, display name and title as strings behind get and set methods; PdfCreator
 * reads only the name when it prints the people list.
 */
using System;

namespace norletro.Classes
{
  public  class PersonCls
    {
        //FIELDS
        private String userID;
        private String userName;
        private String userTitle;

        //CONSTURCTURE
        public PersonCls(String userID,String userName,String title)
        {
            this.userID = userID;
            this.userName = userName;
            this.userTitle = title;
        }

        //METHODS
        public void setUserID(String userID) 
        {
            this.userID = userID;
        }

        /// <summary>
        /// Joins the parts with one space, so "A" and "B" give "A B"; a null part becomes empty, so
        /// null and "B" give " B".
        /// </summary>
        public void setUserName(String name,String surname) 
        {
            this.userName = name + " "+surname;
        }

        public void setUserTitle(String userTitle) 
        {
            this.userTitle = userTitle;
        }
        public String getUserID()
        {
            return userID;
        }

        public String getUserName()
        {
            return userName;
        }

        public String getuserTitle()
        {
            return userTitle;
        }
    }
}
