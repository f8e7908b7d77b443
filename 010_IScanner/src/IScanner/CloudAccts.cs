/*
 * Keeps an editable, serializable list of CloudAcct children that is loaded from and saved to a
 * SQL Server database through the CSLA data portal. GetCloudAccts asks the portal to fetch, which
 * opens a connection and adds one child per row returned by a stored procedure. DataPortal_Update
 * writes changes by first deleting removed children and then inserting or updating the rest, all
 * in one transaction. The Can...Object checks all return true, so the factory guards never throw.
 */
namespace IScanner
{
using System;
using Csla;
using Csla.Data;
using Microsoft.VisualBasic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Security.Principal;

[Serializable()]
public class CloudAccts : Csla.BusinessListBase<IScanner.CloudAccts, IScanner.CloudAcct>
{

    /// <summary>
    /// Called when a bound list adds a row; it creates a new child through CloudAcct's factory and
    /// appends it, so the list owns the child.
    /// </summary>
    protected override object AddNewCore()
    {
        CloudAcct item = CloudAcct.NewCloudAcct();
        this.Add(item);
        return item;
    }

    public static bool CanGetObject()
    {
        return true;
    }

    public static bool CanAddObject()
    {
        return true;
    }

    public static bool CanEditObject()
    {
        return true;
    }

    public static bool CanDeleteObject()
    {
        return true;
    }


    /// <summary>
    /// Private so callers go through the factories; it enables editing, adding and removing for
    /// bound controls.
    /// </summary>
    private CloudAccts() {
        this.AllowEdit = true;
        this.AllowNew = true;
        this.AllowRemove = true;
    }

    public static CloudAccts NewCloudAccts()
    {
        if (!CanAddObject())
        {
            throw new System.Security.SecurityException("User Not authorized to add a CloudAccts");
        }
        return new CloudAccts();
    }
    
    public static CloudAccts GetCloudAccts()
    {
        if (!CanGetObject())
        {
            throw new System.Security.SecurityException("User Not authorized to view a CloudAccts");
        }
        // The criteria object carries no fields, so the fetch loads every row the procedure
        // returns.
        return DataPortal.Fetch<CloudAccts>(new FilterCriteria());
    }
    
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
        // Turned off while rows are added so bound views get no per-row change notifications, then
        // turned back on after the load.
        this.RaiseListChangedEvents = false;
        using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
        {
            cn.Open();
            this.ExecuteFetch(cn, criteria);
            cn.Close();
        }
        this.RaiseListChangedEvents = true;
    }
    
    private void ExecuteFetch(System.Data.SqlClient.SqlConnection cn, FilterCriteria criteria)
    {
        using (SqlCommand cm = cn.CreateCommand())
        {
			cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "Doc_Select_CloudAccts";
            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
                while (dr.Read())
                {
                    // Each reader row becomes one child through GetCloudAcct, kept in the order
                    // the procedure returns the rows.
                    this.Add(CloudAcct.GetCloudAcct(dr));
                }
                dr.Close();
            }
        }
    }
    
    protected override void DataPortal_Update()
    {
        this.RaiseListChangedEvents = false;
        SqlTransaction tr = null;
        using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["PTracker"].ConnectionString))
        {
            cn.Open();
            tr = cn.BeginTransaction();
            try
            {
                // Deletions run first, inside the same transaction, and the deleted list is then
                // cleared so those items are not deleted again on a later save.
                foreach (CloudAcct item in DeletedList)
                    item.DeleteSelf(tr);

                DeletedList.Clear();

                foreach (CloudAcct item in this)
                {
                        // IsNew decides per item: new children are inserted and existing ones
                        // updated, and the list is passed along with the transaction.
                        if (item.IsNew)
                        {
                            item.Insert(tr, this);
                        }
                        else
                        {
                            item.Update(tr, this);
                        }
                }
                // Commits only after every delete, insert and update has succeeded.
                tr.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back all changes, deletions included, and the exception is
                // rethrown to the caller.
                tr.Rollback();
                throw;
            }
        }
        this.RaiseListChangedEvents = true;
    }
	
	/// <summary>
	/// Serializable so the data portal can carry it and route the fetch to
	/// DataPortal_Fetch(FilterCriteria).
	/// </summary>
	[Serializable()]
	private class FilterCriteria {
        public FilterCriteria() {}
    }
}
}
