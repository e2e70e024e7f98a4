/*
 * Stores chat messages and reads back those of the signed-in user, taken from
 * GlobalsHelper.Current.User.PK, which must be set before either call. Both methods load the whole
 * table with Select and filter it in memory.
 */
using System;
using System.Collections.Generic;
using Zenmelio.Models;
using Zenmelio.Helpers;
using System.Threading.Tasks;
using Talrira.XForms.Database;
using System.Linq;

namespace Zenmelio.Database
{
    //Message clase
    public class MessagesEntityManager : EntityManager<Message>{

        //Guardar una nueva lista de mensajes
        public async Task<EntityOperationResult<bool>> InsertMessages(List<Message> messages) {            
            var storedMessages = await Select();            
            var dbUserMessages = storedMessages.Data.Where((arg) => arg.UserId == GlobalsHelper.Current.User.PK).ToList();

            var userId = GlobalsHelper.Current.User.PK;

            for (int i = 0; i < messages.Count; i++) {
                // A message counts as stored when one of this user's stored rows has the same
                // CreationDate. Only messages not found get the user's PK; the others keep the
                // UserId they came with.
                var messageInDB = dbUserMessages.Exists((m) => m.CreationDate == messages[i].CreationDate);
                if (!messageInDB) {
                    messages[i].UserId = userId;
                }
            }
                                   
            // The whole list is passed on, including messages matched above.
            return await InsertAll(messages);
        }



        //Hay que obtener los mensajes que pertenecen al usuario actual
        public async Task<EntityOperationResult<List<Message>>> GetUserMessages(){ 
            var result = new EntityOperationResult<List<Message>>() {
                Data = new List<Message>()
            };                
            
            var messageResult = await Select();

            // An error or an empty table returns the empty list, without the select's error.
            if(messageResult.ResultIsError || messageResult.Data?.Count == 0) {
                return result;
            }

            var userId = GlobalsHelper.Current.User.PK;
            result.Data = messageResult.Data.Where(message => message.UserId == userId).ToList();
            return result;
        }

        public static MessagesEntityManager Current {
            get {
                instance = instance ?? new MessagesEntityManager();
                return instance as MessagesEntityManager;
            }
        }
    }
}
