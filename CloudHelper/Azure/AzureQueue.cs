/*
 * Wraps an Azure storage queue client for listing, creating and deleting queues, and for adding,
 * removing and peeking messages by queue name. InitializeProvider must run first, because every
 * other method goes through the queueClient it sets. Each message method builds its own queue
 * reference from the name and acts only when that queue exists, so a missing queue is skipped
 * without any error. CreateQueue and DeleteQueue also leave their reference in the shared queue
 * field. Storage exceptions are rethrown to the caller unchanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.WindowsAzure.StorageClient;
using CloudHelper;

namespace CloudHelper.Azure
{
    public class AzureQueue
    {
        /// <summary>
        /// Set by InitializeProvider and null until then, so calling any other method first throws
        /// a NullReferenceException.
        /// </summary>
        CloudQueueClient queueClient;
        /// <summary>
        /// Holds the last reference made by CreateQueue or DeleteQueue; the message methods use
        /// local references instead.
        /// </summary>
        CloudQueue queue;

        //Initialize the Queue Provider
        public bool InitializeProvider(CloudAccount cloudAccount)
        {
            // The choice reads the static DevStorage flag, which the CloudAccount constructor
            // sets; the passed instance itself is not read.
            if (CloudAccount.DevStorage)
            {
                queueClient = AzureAccount.GetDevelopmentStorageAccount().CreateCloudQueueClient();
            }
            else
            {
                queueClient = AzureAccount.GetStorageAccount().CreateCloudQueueClient();
            }
            // Returns true on every path; a failing account lookup surfaces as an exception.
            return true;
        }


        //Return the list of queues in the Clound
        public List<CloudQueue> LoadQueues()
        {
            return new List<CloudQueue>(queueClient.ListQueues());

        }

        //Create a queue with the specified name
        public bool CreateQueue(string qname)
        {
            try
            {
                queue = queueClient.GetQueueReference(qname);
                // Creating a queue that already exists is not an error, so calling this twice with
                // one name leaves a single queue.
                queue.CreateIfNotExist();
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        //Delete a queue with the specified name
        public bool DeleteQueue(string qname)
        {
            try
            {
                queue = queueClient.GetQueueReference(qname);
                // The existence check turns deleting an absent queue into a no-op that still
                // returns true.
                if (queue.Exists())
                {
                    queue.Delete();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }


        //Create a messsage in the queue with the specified name
        
        public void NewMessage(string queueName, string textContent)
        {
            try
            {
                CloudQueue queueReference = queueClient.GetQueueReference(queueName);
                // If the queue does not exist, the text is dropped with no exception, so the
                // caller cannot tell it was not added.
                if (queueReference.Exists())
                {
                    queueReference.AddMessage(new CloudQueueMessage(textContent));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


       //Delete a message in the queue with the specified queue name
        public void DeleteMessage(string queueName)
        {
            try
            {
                CloudQueue queueReference = queueClient.GetQueueReference(queueName);
                if (queueReference.Exists())
                {
                    // GetMessage dequeues the next visible message and hides it for the visibility
                    // timeout, and only that message is then deleted; on an empty queue it returns
                    // null and nothing happens.
                    CloudQueueMessage deleteMessage = queueReference.GetMessage();
                    if (deleteMessage != null)
                    {
                        queueReference.DeleteMessage(deleteMessage);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        //Delete all the messages in a Queue with the speified queue name
        public void DeleteAllMessages(string queueName)
        {
            try
            {
                CloudQueueMessage cmessage;
                CloudQueue queueReference = queueClient.GetQueueReference(queueName);
                if (queueReference.Exists())
                {
                    // Loops until GetMessage returns null, deleting one message per round trip;
                    // messages already hidden by another reader are not visible here and are left
                    // in place.
                    while ((cmessage = queueReference.GetMessage()) != null)
                    {
                        queueReference.DeleteMessage(cmessage);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        //Return the list of messages in the queue with the specified queue name
        public List<CloudQueueMessage> LoadMessages(string queueName)
        {
            List<CloudQueueMessage> cmessages = new List<CloudQueueMessage>();


            try
            {
                
                CloudQueue queueReference = queueClient.GetQueueReference(queueName);
                if (queueReference.Exists())
                {
                   cmessages.Clear();
                   // Peeking neither dequeues nor hides messages, and 32 is the most one peek
                   // returns, so a longer queue yields only its first 32.
                   foreach (CloudQueueMessage message in queueReference.PeekMessages(32))
                   {
                      cmessages.Add(message);

                   }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Returns an empty list when the queue does not exist.
            return cmessages;

        }




    }
}
