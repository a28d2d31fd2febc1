CREATE TABLE StMap (id INTEGER PRIMARY KEY, star1, star2, star3, target_cn, drop1, drop2, drop3, drop4);
CREATE TABLE DyMap (id INTEGER PRIMARY KEY, star);
CREATE TABLE StChapterReward (id INTEGER PRIMARY KEY, material_id, num);
CREATE TABLE DyChapterReward (id INTEGER PRIMARY KEY, state);
CREATE TABLE StMaterial (id INTEGER PRIMARY KEY, name_cn, part, partType, quality, qualityType);
CREATE TABLE DyMaterial (id INTEGER PRIMARY KEY, num);
CREATE TABLE StExpCard (id INTEGER PRIMARY KEY, name, quality);
CREATE TABLE StGun (id INTEGER PRIMARY KEY, name_cn, attackdamage, hitrating, criticalstrike, criticalstrikedamage, lethality, bulletcount, reloadtime, stability, attackspeed, "range");
CREATE TABLE DyGun (id INTEGER PRIMARY KEY AUTOINCREMENT, stgun_id, name, level, exp, attackdamage, hitrating, criticalstrike, criticalstrikedamage, lethality, attackspeed, bulletcount, reloadtime, stability, "range");
CREATE TABLE DyBullet (id INTEGER PRIMARY KEY, count);
CREATE TABLE DyPurchase (id INTEGER PRIMARY KEY, gun_id, price, count);
CREATE TABLE DyRole (id INTEGER PRIMARY KEY, stid, gun_id);
CREATE TABLE PlayerInfo (id INTEGER PRIMARY KEY, coin, diamond, weaponpiece);

INSERT INTO StMap VALUES
(1,'消灭所有敌人',180,50,'消灭营地里的敌人。','1,2','101,1','','null'),
(2,'救出全部人质',245,60,'突破防线，救出人质。','2,1','102,1','3,1','null'),
(3,'摧毁弹药库',300,70,'摧毁敌方弹药库。','4,1','5,1','102,2','null');
INSERT INTO DyMap VALUES (1,3),(2,1);
INSERT INTO StChapterReward VALUES (1,1,2),(2,2,2),(3,3,2);
INSERT INTO DyChapterReward VALUES (1,0),(2,0);
INSERT INTO StMaterial VALUES
(1,'红点瞄准镜',1,'瞄准镜',1,'普通'),
(2,'战术控制器',2,'控制器',2,'优秀'),
(3,'重型枪管',3,'枪管',3,'精良'),
(4,'扩容弹匣',4,'弹匣',4,'史诗'),
(5,'碳纤维枪体',5,'枪体',5,'传说'),
(6,'全息瞄准镜',1,'瞄准镜',3,'精良');
INSERT INTO DyMaterial VALUES (1,1),(2,1),(3,1),(4,1),(5,1),(6,1);
INSERT INTO StExpCard VALUES (1,'初级经验卡',1),(2,'高级经验卡',3);
INSERT INTO StGun VALUES
(1,'AK47','30,33','70,72','5,6','150,155','10,11','30,30','2.5,2.4','60,62',10,50),
(2,'M4A1','28,31','80,82','5,6','150,155','10,11','30,35','2.2,2.1','70,72',11,50),
(3,'MP5','20,22','75,77','4,5','140,145','8,9','30,35','1.8,1.7','75,77',13,30),
(4,'UZI','18,20','65,67','4,5','140,145','8,9','32,36','1.6,1.5','55,57',15,25),
(5,'P90','21,23','75,77','5,6','145,150','9,10','50,55','2.6,2.5','72,74',14,35),
(6,'SCAR','34,37','78,80','6,7','160,165','12,13','20,25','2.4,2.3','68,70',9,60),
(7,'G36','29,32','82,84','5,6','150,155','11,12','30,35','2.3,2.2','74,76',11,55),
(8,'AUG','30,33','84,86','6,7','155,160','11,12','30,35','2.3,2.2','76,78',10,55),
(9,'AWP','90,99','95,96','20,22','200,210','30,32','5,6','3.5,3.3','80,82',1,100),
(10,'M249','26,29','60,62','4,5','150,155','10,11','100,120','5,4.8','50,52',12,60),
(11,'SPAS12','80,88','50,52','8,9','150,155','20,21','8,9','3,2.9','45,47',2,15),
(12,'FAMAS','27,30','80,82','5,6','150,155','10,11','25,30','2.2,2.1','72,74',12,50),
(13,'MK14','45,49','88,90','8,9','170,175','15,16','20,22','2.8,2.7','78,80',6,75),
(14,'M16','29,32','83,85','5,6','150,155','11,12','30,35','2.3,2.2','75,77',10,55),
(15,'VECTOR','19,21','72,74','4,5','140,145','8,9','25,30','1.7,1.6','66,68',18,25),
(16,'BARRETT','120,130','96,97','25,27','220,230','40,42','5,6','4,3.8','85,86',1,120);
INSERT INTO DyGun VALUES (1,1,'AK47',1,0,30,70,5,150,10,10,30,2.5,60,50);
INSERT INTO DyBullet VALUES (1,150);
INSERT INTO DyPurchase VALUES (1,1,500,0),(2,2,800,1),(3,3,1200,1),(4,4,50,1),
(5,5,60,1),(6,6,80,1),(7,7,100,1),(8,8,120,1),(9,9,20,1),(10,10,40,1),
(11,11,50,1),(12,12,60,1),(13,13,70,1),(14,14,80,1),(15,15,90,1),(16,16,100,1);
INSERT INTO DyRole VALUES (1,1,1);
INSERT INTO PlayerInfo VALUES (1,1000,100,30);
