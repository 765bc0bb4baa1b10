BACKUP DATABASE pelnonixVellaza_db TO DISK = @path WITH FORMAT, INIT;
BACKUP DATABASE pelnonixVellazaLog_db TO DISK = @path_log WITH FORMAT, INIT;
