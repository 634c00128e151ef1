-- Notifies @userIdToBeNotified of the text @notificationTextId about an object: a notification of the same text
-- about the same object that the user has not dismissed yet is brought up to date; otherwise a new one is added.
UPDATE [notifications]
SET [initiator_user_id] = @currentUserId,
    [last_modification_date] = GETDATE()
WHERE [notified_user_id] = @userIdToBeNotified
    AND [notification_text_id] = @notificationTextId
    AND [object_id] = @objectId
    AND [object_type] = @objectType
    AND [show] = 1;

IF @@ROWCOUNT = 0
    INSERT INTO [notifications] ([notified_user_id], [initiator_user_id], [notification_text_id], [object_id], [object_type],
        [show], [from_api], [creation_date], [last_modification_date])
    VALUES (@userIdToBeNotified, @currentUserId, @notificationTextId, @objectId, @objectType, 1, 0, GETDATE(), GETDATE());
